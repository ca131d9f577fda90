/*
 * Quits the application when RunAction is called from the menu.
 */
using UnityEngine;

public class Exit : MonoBehaviour {
	public void RunAction()
	{
		Debug.Log("Exit");
		Application.Quit();
	}
}
