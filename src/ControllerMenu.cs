/*
 * Runs a vertical menu for two players: either player's vertical axis moves the selection with
 * wraparound, and either fire axis sends RunAction to the selected item once. One shared cooldown
 * gates all of this, and only the selected item's block of totalAdornos decorations is shown,
 * optionally blinking.
 */
using UnityEngine;

public class ControllerMenu : MonoBehaviour {
	public GameObject[] adornos;
	public int totalAdornos = 2;
	private int posicionActual;
	public GameObject[] items;
	
	public float timePulsacion;
	private float timePulsacionAcum;
	
	private bool runAction = false;
	
	public bool parpadear;
	public float timeParpadeo;
	private float timeParpadeoAcum;
	// Use this for initialization
	void Start () {
		activarAdornos();
		// Starting the timers full lets the first press act at once instead of waiting out one
		// cooldown.
		timePulsacionAcum = timePulsacion;
		timeParpadeoAcum = timeParpadeo;
	}
	
	// Update is called once per frame
	void Update () {
		timePulsacionAcum += Time.deltaTime;
		timeParpadeoAcum += Time.deltaTime;
		float vert = Input.GetAxis ("VerticalP1");
		
		if(vert != 0 && timePulsacionAcum >= timePulsacion)
		{
			this.audio.Play();
			if (vert > 0)
			{
				cambiarPosicion(-1);
			}
			else
			{
				cambiarPosicion(1);
			}
			activarAdornos();
			timePulsacionAcum = 0;
		}
		
		vert = Input.GetAxis("VerticalP2");

		if(vert != 0 && timePulsacionAcum >= timePulsacion)
		{
			this.audio.Play();
			if (vert > 0)
			{
				cambiarPosicion(-1);
			}
			else
			{
				cambiarPosicion(1);
			}
			activarAdornos();
			timePulsacionAcum = 0;
		}
		float runScene = Input.GetAxis("Fire1P1");
		if(runScene != 0 && timePulsacionAcum >= timePulsacion && !runAction)
		{
			items[posicionActual].SendMessage("RunAction");
			runAction = true;
			timePulsacionAcum = 0;
		}	
		runScene = Input.GetAxis("Fire1P2");
		if(runScene != 0 &&  timePulsacionAcum >= timePulsacion && !runAction)
		{
			items[posicionActual].SendMessage("RunAction");
			runAction = true;
			timePulsacionAcum = 0;
		}
		
		if(parpadear)
		{
			// Blink cycle lasts twice timeParpadeo: decorations are hidden in the first half and
			// shown in the second; with 0.5 s, 0.5 s off then 0.5 s on.
			if(timeParpadeoAcum < timeParpadeo)
			{
				gestionParpadeo(false);
			}
			else
			{
				gestionParpadeo(true);
				if(timeParpadeoAcum >= timeParpadeo * 2)
					{
						timeParpadeoAcum = 0;
					}
			}
				
		}
	}
	
	public void activarAdornos()
	{
		
		// Item pos owns adornos[pos*totalAdornos] through
		// adornos[pos*totalAdornos+totalAdornos-1]; with totalAdornos 2 and posicionActual 1,
		// indices 2 and 3 are shown.
		for(int i = 0; i < adornos.Length; i+= totalAdornos)
		{
			int pos = i/totalAdornos;
			for(int j = 0; j < totalAdornos; j++)
			{
				adornos[pos*totalAdornos+j].SetActive(pos == posicionActual);
			}
		}
			
	}
	
	private void cambiarPosicion(int cuanto)
	{
		int num = items.Length;
		// Adding num keeps the sum non-negative before %; with 3 items, 0 - 1 + 3 = 2 wraps to the
		// last item.
		posicionActual = (posicionActual + cuanto + num) % num;
	}
	
	public void gestionParpadeo(bool val)
	{
		for(int j = 0; j < totalAdornos; j++)
		{
			adornos[posicionActual*totalAdornos+j].SetActive(val);
		}
	}
}
