/// <summary>
/// Do not destroy game object.
/// DontDestroyOnLoad(gameObject)를 활용하여 만던 Do Not Destroy Game Object
/// </summary>
using UnityEngine;

public class SingletonObject : MonoBehaviour
{

    // Static singleton property
    public static SingletonObject Instance { get { return instance; } }
    // Static variable that stores the instance (reference to this class) 
    static SingletonObject instance;

    // Use this for initialization
    void Awake()
    {
        // If instance is a null value in awake function
        if (instance == null)

        {
            // Substitution of this class
            instance = this;

            // Keep this object alive even when the scene changes
            DontDestroyOnLoad(gameObject);
        }
        // Existing instance
        else

        {
            // Any later copy, for example one placed in a scene that gets loaded again, is
            // destroyed, so the first instance and its state persist across scene changes.
            Destroy(gameObject);            
        }
    }
}
