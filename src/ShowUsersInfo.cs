using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShowUsersInfo : MonoBehaviour {
    public GameObject item;

    string url = "http://game-server.example/SDProject/UnityShowUsersAll.php";
    IEnumerator Start () {
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            print("Server Connect : Fail");
        }
    }
}
