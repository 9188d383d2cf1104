/*
 * Each left mouse press spawns the current effect prefab and moves to the next one. The index
 * wraps after the last, so with three prefabs it goes 0, 1, 2, 0.
 */
using UnityEngine;

public class EffectTest : MonoBehaviour {

    public GameObject[] effects;
    public int effectnumber;

    void Update () {
		if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            Instantiate(effects[effectnumber]);
            if (effectnumber < effects.Length-1)
            {
                effectnumber += 1;
            }
            else if (effectnumber == effects.Length-1)
            {
                effectnumber = 0;
            }
        }
	}
}
