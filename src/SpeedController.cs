using UnityEngine;

public class SpeedController : MonoBehaviour {
	public float _speedRunning = 7.0f; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Places the runner at posX on its current height and lane and sets it running along +x.
	/// </summary>
	public void StartAtPosition(float posX)
	{
		transform.position = new Vector3(posX, transform.position.y, transform.position.z); 
		transform.rigidbody.velocity = new Vector3(_speedRunning, 0 ,0);

	}
}
