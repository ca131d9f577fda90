/*
 * Base for powers: stores the god object, a name, and the tagged GeneradorMundo's GeneradorTile;
 * subclasses implement Use.
 */
using UnityEngine;

public abstract class Power {

    protected GameObject _god;
	protected GeneradorTile m_generador;
    protected string _name = string.Empty;

    public Power(GameObject god)
    {
        _god = god;
		m_generador = GameObject.FindGameObjectWithTag("GeneradorMundo").GetComponent<GeneradorTile>();
    }


    public string GetName()
    {
		return _name;
    }

    public abstract void Use();

}
