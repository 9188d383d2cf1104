/*
 * Enables or disables this object's AudioSource on wake from the saved sound setting.
 */
using UnityEngine;

public class EffectSoundOnOff : MonoBehaviour {
    AudioSource source;

    void Awake() {
        source = GetComponent<AudioSource>();
        source.enabled = DataSaveLoad.LoadSoundOnOff();
    }
}
