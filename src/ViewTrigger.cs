/*
 * Adds nothing to TriggerDefine; it gives the same behaviour under a separate component type.
 */
using UnityEngine;

public class ViewTrigger : TriggerDefine {

}
