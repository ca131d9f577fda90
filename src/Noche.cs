using UnityEngine;

/// <summary>
/// Night: the light goes off, and comes back after duracionNoche seconds.
/// </summary>
public class Noche : MonoBehaviour {
	public GameObject luz;
	public float duracionNoche = 5.0f;
	private float _tiempoNoche;
	
	public void startNoche()
	{
		luz.SetActive(false);
		_tiempoNoche = 0;
	}
	
	void Update () {
		if(!luz.activeSelf)
		{
			_tiempoNoche += Time.deltaTime;
			if(_tiempoNoche >= duracionNoche)
			{
				luz.SetActive(true);
			}
		}
	}
}
