using UnityEngine;

/// <summary>
/// Holds the runner, its start and the lanes, which grow along +z from the first one.
/// </summary>
public class GameManager : MonoBehaviour {
	public GameObject _humanPlayer;
	public float _xInicio;
	public float _alturaInicio;
	public int _carrilInicial = 1;
	public float _zPrimerCarril;
	public float _anchoCarril = 2.0f;
	
	void Start () {
		ColocarJugador();
	}
	
	public GameObject GetHumanPlayer()
	{
		return _humanPlayer;
	}
	
	public float GetZCarril(int carril)
	{
		return _zPrimerCarril + carril * _anchoCarril;
	}
	
	public void KillPlayer()
	{
		Debug.Log("Muere " + _humanPlayer.name);
		ColocarJugador();
	}
	
	private void ColocarJugador()
	{
		_humanPlayer.GetComponent<HumanPlayer>().SetCarril(_carrilInicial);
		Transform t = _humanPlayer.transform;
		t.position = new Vector3(t.position.x, _alturaInicio, GetZCarril(_carrilInicial));
		_humanPlayer.GetComponent<SpeedController>().StartAtPosition(_xInicio);
	}
}
