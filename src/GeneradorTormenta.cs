using UnityEngine;

/// <summary>
/// Puts a storm ahead of the runner, at its height and lane.
/// </summary>
public class GeneradorTormenta : MonoBehaviour {
	public GameObject tormentaPrefab;
	public float distancia = 20.0f;
	
	public void spawnTormenta()
	{
		Vector3 p = GameObject.Find("GameManager").GetComponent<GameManager>().GetHumanPlayer().transform.position;
		Instantiate(tormentaPrefab, p + new Vector3(distancia, 0, 0), tormentaPrefab.transform.rotation);
	}
}
