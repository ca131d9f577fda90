using UnityEngine;

/// <summary>
/// Power item; its tag must match a power key such as "PowerStorm" in the Player dictionary.
/// </summary>
public class PickUp : MonoBehaviour {
	
	private GameObject _gameManager;
	// Use this for initialization
	void Start () 
	{
		_gameManager = GameObject.FindGameObjectWithTag("GameManager");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnTriggerEnter(Collider other)
	{
		// Only the runner can take it; other colliders pass through untouched.
		if(other.gameObject == _gameManager.GetComponent<GameManager>().GetHumanPlayer())
		{
			other.gameObject.GetComponent<Player>().GainPower(gameObject.tag);
			other.gameObject.audio.Play();
			Destroy(gameObject);
		}
	}
}
