/*
 * Keeps a count per power name, seeded from the four start limits, and each GUI pass writes them
 * to either the human or the god counter texts depending on isGod. PowerCount, SpendPower and
 * GainPower index the dictionary directly, so only the four names added here are accepted; any
 * other name throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player : MonoBehaviour {
	private Dictionary<string, int> _npowers;
	
	public bool isGod;
	public GUIText RayHumanCounter;
	public GUIText MeteorHumanCounter;
	public GUIText MoonHumanCounter;
	public GUIText HoleHumanCounter;
	
	public GUIText RayGodCounter;
	public GUIText MeteorGodCounter;
	public GUIText MoonGodCounter;
	public GUIText HoleGodCounter;	
	
	public int StormStartLimit;
	public int MeteorStartLimit;
	public int NightStartLimit;
	public int HoleStartLimit;
	
	// Use this for initialization
	void Awake () 
	{
		// Built in Awake, which runs before any Start, so other components can query or change
		// counts from their own Start.
		_npowers = new Dictionary<string, int>();
		_npowers.Add("PowerHole", HoleStartLimit);
		_npowers.Add("PowerStorm", StormStartLimit);
		_npowers.Add("PowerNight", NightStartLimit);
		_npowers.Add("PowerMeteor", MeteorStartLimit);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		
		if(!isGod)
		{
			RayHumanCounter.text = "x" + PowerCount("PowerStorm").ToString();
			MeteorHumanCounter.text = "x" + PowerCount ("PowerMeteor").ToString();
			MoonHumanCounter.text = "x" + PowerCount ("PowerNight").ToString();
			HoleHumanCounter.text = "x" + PowerCount ("PowerHole").ToString();
		}
		else
		{
			RayGodCounter.text = "x" + PowerCount("PowerStorm").ToString();
			MeteorGodCounter.text = "x" + PowerCount ("PowerMeteor").ToString();
			MoonGodCounter.text = "x" + PowerCount ("PowerNight").ToString();
			HoleGodCounter.text = "x" + PowerCount ("PowerHole").ToString();	
		}		
	}
		
	public int PowerCount(string powerName)
	{
		return _npowers[powerName];
	}
	
	
	public void SpendPower(string powerName)
	{
		_npowers[powerName]--;
	}
	
	public void GainPower(string powerName)
	{
		_npowers[powerName]++;
	}
			
}
