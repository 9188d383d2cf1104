/*
 * Downloads the user list from the server on start. For each parsed line it clones the item
 * template under the same parent and fills in a UserInfoItem.
 */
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
        else
        {
            // One user a line: joinid, tab, username, tab, created time.
            foreach (string line in www.text.Split('\n'))
            {
                string[] user = line.Split('\t');
                // Lines with fewer than three fields, such as an empty line after the final
                // newline, are skipped.
                if (user.Length < 3)
                    continue;
                GameObject copy = Instantiate(item);
                copy.transform.SetParent(item.transform.parent, false);
                UserInfoItem info = copy.GetComponent<UserInfoItem>();
                info.userID = user[0];
                info.userPS = user[1];
                info.userCT = user[2];
                // Activation comes last because UserInfoItem copies its fields into its texts in
                // OnEnable.
                copy.SetActive(true);
            }
        }
    }
}
