/*
 * Keeps one DataManager alive across scene loads. The first instance to wake registers itself as
 * the static Instance, survives scene loads and calls Load. Any later copy destroys its own
 * object.
 */
using UnityEngine;

public class DataManager : MonoBehaviour {

    static private DataManager instance = null;
    public static DataManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            Load();
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    public static void Save()
    {
    }

    public static void Load()
    {
    }

    void Update()
    {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            
        }
    }
}
