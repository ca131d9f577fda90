/*
 * Loads the scene named by nameScene when RunAction is called.
 */
using UnityEngine;

public class CargarEscena : MonoBehaviour {
	
	public string nameScene;
	
	public void RunAction()
	{
		Debug.Log("Load "+nameScene);
		Application.LoadLevel(nameScene);
	}
	
	

}
