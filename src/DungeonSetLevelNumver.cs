/*
 * Numbers the child DungeonSelect entries 1, 2, 3… by their sibling order.
 */
using UnityEngine;

public class DungeonSetLevelNumver : MonoBehaviour {

	/// <summary>
    /// 
     ///  던전 레벨을 지정
    /// </summary>
	void Awake () {

        for (int i=0; i<transform.childCount; ++i)
        {
            // Every child needs a DungeonSelect component, or this line throws.
            transform.GetChild(i).GetComponent<DungeonSelect>().dungeonLevel = i + 1;
        }
    }
}
