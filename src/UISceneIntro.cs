/*
 * Plays the intro as a state machine that advances each frame. The text fades from black to white
 * and holds for two seconds. Then the black backdrop and the text fade to transparent together,
 * and the UI switches to Title. End has no case, so after that the component does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISceneIntro : MonoBehaviour {

    public enum IntroState
    {
        FadeIn,
        Stay,
        FadeOut,
        End,
    };

    public IntroState nowIntroState;
    public Image introBlack;
    public Text introText;

    float aniTime;
    float stayTime = 2.0f;

    void Update()
    {
        switch (nowIntroState)
        {
            case IntroState.FadeIn:
                // At half speed aniTime takes about two seconds to reach 1. Lerp clamps t, so from
                // then on it returns exactly white and the equality check ends the phase.
                aniTime += Time.deltaTime * 0.5f;
                introText.color = Vector4.Lerp(Color.black, Color.white, aniTime);

                if(introText.color == Color.white)
                {
                    nowIntroState = IntroState.Stay;
                    aniTime = 0;
                }
                break;
            case IntroState.Stay:
                // stayTime is never reset, so the hold happens only once for each component.
                stayTime -= Time.deltaTime;
                if(stayTime < 0)
                {
                    nowIntroState = IntroState.FadeOut;
                }
                break;
            case IntroState.FadeOut:
                aniTime += Time.deltaTime * 0.5f;
                introBlack.color = Vector4.Lerp(new Vector4(0,0,0,1), Vector4.zero, aniTime);
                introText.color = Vector4.Lerp(Color.white, Vector4.zero, aniTime);

                if (aniTime >= 1.0f)
                {
                    TitleScene();
                    nowIntroState = IntroState.End;
                }
                break;
        }   

    }

    void TitleScene()
    {
        OutGameManager.instance.ChangeUI(UiState.Title);
    }
}
