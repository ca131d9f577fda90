using UnityEngine;

/// <summary>
/// Drops meteors above and ahead of the runner.
/// </summary>
public class GeneracionMeteorito : MonoBehaviour {
	public GameObject meteoritoPrefab;
	public float distancia = 20.0f;
	public float altura = 10.0f;
	
	public void spawnMeteorito()
	{
		Vector3 p = GameObject.Find("GameManager").GetComponent<GameManager>().GetHumanPlayer().transform.position;
		Instantiate(meteoritoPrefab, p + new Vector3(distancia, altura, 0), meteoritoPrefab.transform.rotation);
	}
}
