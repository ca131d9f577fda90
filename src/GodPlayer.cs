using UnityEngine;

/// <summary>
/// The god: each power runs on its own button, the power's name and the god's tag, e.g.
/// "PowerMeteorP2", while the god's Player has some of it left.
/// </summary>
public class GodPlayer : MonoBehaviour {
	private Power[] _powers;
	
	void Start () {
		_powers = new Power[] { new PowerStorm(gameObject), new PowerMeteor(gameObject), new PowerNight(gameObject), new PowerHole(gameObject) };
	}
	
	void Update () {
		Player player = GetComponent<Player>();
		foreach(Power power in _powers)
		{
			if(Input.GetButtonDown(power.GetName() + gameObject.tag) && player.PowerCount(power.GetName()) > 0)
			{
				power.Use();
				player.SpendPower(power.GetName());
			}
		}
	}
}
