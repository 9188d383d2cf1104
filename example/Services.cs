// Unity's part: the scene Login and the users list (UI/UserList) that talk to the game server.
using UnityEngine;

public static class Services
{
    public static void Register()
    {
        Engine.AddScene("Login", Login);
        Build.Prefab("UI/UserList", UserList);
    }

    /// <summary>The sign-up screen: SeverManager and the text it writes its state to.</summary>
    static void Login()
    {
        Transform canvas = Build.Canvas();
        Build.Obj("SeverManager").AddComponent<SeverManager>().messageText = Build.Label(canvas, "MessageText");
        Build.MainCamera(new Vector3(0, 1, -10), Vector3.zero);
    }

    /// <summary>The users list: ShowUsersInfo with its item (a hidden entry with three texts) and a back button.</summary>
    static GameObject UserList()
    {
        UISceneGameHelp back = Town.BackScreen<UISceneGameHelp>("UserList");
        ShowUsersInfo list = back.gameObject.AddComponent<ShowUsersInfo>();
        UserInfoItem item = Build.Ui("UserInfoItem", list.transform).AddComponent<UserInfoItem>();
        item.textUserID = Build.Label(item.transform, "TextUserID");
        item.textUserPS = Build.Label(item.transform, "TextUserPS");
        item.textUserCT = Build.Label(item.transform, "TextUserCT");
        item.gameObject.SetActive(false);
        list.item = item.gameObject;
        return list.gameObject;
    }
}
