/*
 * When the object wakes, sets a label and its shadow copy to the localized string for the saved
 * language.
 */
using UnityEngine;
using UnityEngine.UI;

public class TranslationOfLanguage : MonoBehaviour
{
    public Language setLanguage;

    public Text text;
    public Text textShadow;

    public Localization LocalizationText;

    /// <summary>
    /// References assigned in the inspector take priority; otherwise the children named Text and
    /// TextShadow are used.
    /// </summary>
    void Awake()
    {
        if (text == null && transform.FindChild("Text") != null)
        {
            text = transform.FindChild("Text").GetComponent<Text>();
        }

        if (textShadow == null && transform.FindChild("TextShadow") != null)
        {
            textShadow = transform.FindChild("TextShadow").GetComponent<Text>();
        }
        SetLocalizationText();
    }

    
    void SetLocalizationText()
    {
        switch (DataSaveLoad.LoadLanguageSelect())
        {
            case Language.English:
                text.text = LocalizationText.English;
                break;
            case Language.Korea:
                text.text = LocalizationText.Korea;
                break;
            case Language.Japan:
                text.text = LocalizationText.Japan;
                break;
        }
        // For a language without a case, the main text keeps its current value and the shadow
        // still copies it.
        textShadow.text = text.text;
    }
   
}
