/// <summary>
/// Global variable info.
/// </summary>
using UnityEngine;

public class GlobalVariableInfo : MonoBehaviour
{
    /// <summary>
    /// Static, so one value is shared by all code. DataSaveLoad's language save and load set it;
    /// before either runs it holds Language's default value.
    /// </summary>
    public static Language selectLanguage;
}
