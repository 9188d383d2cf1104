using UnityEngine;

/// <summary>
/// Empty Unity callbacks still cost a call per frame.
/// </summary>
public class TrapDefine : MonoBehaviour {

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
