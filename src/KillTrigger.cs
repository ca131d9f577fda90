using UnityEngine;

public class KillTrigger : MonoBehaviour {
	public GameObject _gameManager;
	
	
	// Use this for initialization
	void Start () 
	{
		if (_gameManager == null)
		{
			_gameManager = GameObject.Find("GameManager");
		}
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Only the runner dies here; any other object entering the trigger is ignored.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == _gameManager.GetComponent<GameManager>().GetHumanPlayer())
		{
			_gameManager.GetComponent<GameManager>().KillPlayer();
		}
	}
}
