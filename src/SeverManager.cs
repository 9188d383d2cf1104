/*
 * Signs a Google account in with the game server. LoginPush stores the id and name in static
 * fields, then posts them as joinid and username. A successful reply is kept as createdTime and
 * loads OutGame, while an error only shows a message and stays on this scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class SeverManager : MonoBehaviour {
    /// <summary>
    /// Static fields outlive scene loads, so later scenes can read the signed-in user.
    /// </summary>
    public static int userIdNumber;
    public static string googleID;
    public static string userName;
    public static string createdTime;

    public Text messageText;

    public void LoginPush(string googleUserID, string googleUserName) {
        googleID = googleUserID;
        userName = googleUserName;
        messageText.text = "sever manager login push run !!";
        StartCoroutine(Login(googleUserID, googleUserName));
    }

    IEnumerator Login(string googleUserID, string googleUserName) {
        messageText.text = "sever manager login run !!";
        string url = "http://game-server.example/SDProject/UnitySingUp.php";
        WWWForm form = new WWWForm();
        form.AddField("joinid", googleUserID);
        form.AddField("username", googleUserName);

        WWW www = new WWW(url, form);
        yield return www;
        if(www.error != null)
            messageText.text = "Server error !!";
        else
        {
            createdTime = www.text;
            LoadScene.SceneLoad("OutGame");
        }
    }
}
