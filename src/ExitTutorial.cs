/*
 * Loads nameScene when either player's fire axis is nonzero, or when RunAction is called directly.
 */
using UnityEngine;

public class ExitTutorial : MonoBehaviour {
	
	public string nameScene;
	
	
	public void RunAction()
	{
		Debug.Log("Load "+nameScene);
		Application.LoadLevel(nameScene);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetAxisRaw("Fire1P1") != 0)
			RunAction();
		if(Input.GetAxisRaw("Fire1P2") != 0)
			RunAction();
	}
}
