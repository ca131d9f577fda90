using UnityEngine;

public class RayLauncher : MonoBehaviour {
	public GameObject RayPrefab;
	public float speed;
	// Use this for initialization
	void Start () {
		GameObject clone = Instantiate(RayPrefab,transform.position,transform.rotation) as GameObject;
		// Scaled by 1000, then by the fixed physics step, so the launch does not depend on frame
		// time.
		speed *= 1000;
		clone.rigidbody.AddForce(Vector3.right * -1 * speed * Time.fixedDeltaTime);
	}
}
