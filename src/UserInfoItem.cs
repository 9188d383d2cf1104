/*
 * Displays one user's id, PS value and created time, copying the fields into its texts each time
 * it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserInfoItem : MonoBehaviour {
    public string userID;
    public string userPS;
    public string userCT;

    public Text textUserID;
    public Text textUserPS;
    public Text textUserCT;

    void OnEnable()
    {
        textUserID.text = "ID  " + userID;
        textUserPS.text = "PS  " + userPS;
        textUserCT.text = userCT;
    }
}
