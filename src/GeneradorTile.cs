using UnityEngine;

/// <summary>
/// Lays the track, a row of tiles along +x from this object, and opens holes in it.
/// </summary>
public class GeneradorTile : MonoBehaviour {
	public GameObject tilePrefab;
	public int numeroTiles = 25;
	public float longitudTile = 4.0f;
	private GameObject[] _tiles;
	
	void Start () {
		_tiles = new GameObject[numeroTiles];
		for(int i = 0; i < numeroTiles; i++)
		{
			_tiles[i] = Instantiate(tilePrefab, transform.position + new Vector3(i * longitudTile, 0, 0), tilePrefab.transform.rotation) as GameObject;
		}
	}
	
	/// <summary>
	/// Destroys the tile under t's x.
	/// </summary>
	public void setHueco(Transform t)
	{
		Destroy(_tiles[(int)System.Math.Round((t.position.x - transform.position.x) / longitudTile)]);
	}
}
