using UnityEngine;

/// <summary>
/// BGM is unused here; music is switched through OutGameManager.BGMOnOff.
/// </summary>
public class SoundManager : MonoBehaviour {

    AudioSource BGM;

    // Use this for initialization
    void Awake () {
    }
	
	void GetSetting () {
    }
}
