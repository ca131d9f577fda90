/*
 * Spawns a storm through the GeneradorTormenta component found on the object named GeneradorMundo
 * when used.
 */
using UnityEngine;

public class PowerStorm : Power {

    public PowerStorm(GameObject god):base(god)
    {
        _name = "PowerStorm";
    }

    public override void Use()
    {
        Debug.Log("IT'S RAINING!!!");
        GameObject.Find("GeneradorMundo").GetComponent<GeneradorTormenta>().spawnTormenta();
    }
}
