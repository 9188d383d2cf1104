/*
 * Replays a named effect by finding the first listed Transform whose name matches exactly and
 * toggling its GameObject off and on, so it restarts. A name with no match does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectManager : MonoBehaviour {

    public List<Transform> effects;

    private void Awake()
    {
    }

    public void StartEffect(string effectName)
    {
        for (int i = 0; i < effects.Count; i++)
        {
            if (effects[i].name.CompareTo(effectName) == 0)
            {
                effects[i].gameObject.SetActive(false);
                effects[i].gameObject.SetActive(true);
                break;
            }
        }
    }
}
