using UnityEngine;

/// <summary>
/// Base for trigger types like ViewTrigger.
/// </summary>
public class TriggerDefine : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
