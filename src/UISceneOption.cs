/*
 * Shows the account ID, user name and creation time held as static strings on SeverManager, copied
 * into the text fields once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISceneOption : MonoBehaviour {

    public Text myGoogleID;
    public Text myName;
    public Text createdTime;

    void Start()
    {
        myGoogleID.text = SeverManager.googleID;
        myName.text = SeverManager.userName;
        createdTime.text = SeverManager.createdTime;
        
    }

}
