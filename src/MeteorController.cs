/*
 * On its first collision the meteor removes its trail, spawns an explosion, kills the human player
 * if that is what it hit, scatters numeroItems MiniPrefab copies that each vanish after timeVida
 * seconds, and destroys itself.
 */
using UnityEngine;

public class MeteorController : MonoBehaviour {

	public GameObject Estela;
	public GameObject ExplosionPrefab;
	public GameObject MiniPrefab;
	public float timeVida = 2.0f;
	public int numeroItems = 10;

	void OnCollisionEnter(Collision col) {
		Destroy (Estela);
		Instantiate(ExplosionPrefab, transform.position, ExplosionPrefab.transform.rotation);
		GameManager g = GameObject.Find("GameManager").GetComponent<GameManager>();

		if(col.gameObject == g.GetHumanPlayer()){
			g.KillPlayer();
		}
		
		for(int i = 0; i < numeroItems; i++)
		{
			GameObject clone = Instantiate(MiniPrefab,gameObject.transform.position,gameObject.transform.rotation)as GameObject;
			Destroy(clone,timeVida);
		}
		
		Destroy(gameObject);
	}
}
