/*
 * Fades the title image in over one second, holds it for two, fades it out over one second and
 * then switches the UI to Base. Each phase is a state that Update advances; End has no case, so
 * nothing happens afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISceneTitle : MonoBehaviour {

    public enum IntroState
    {
        FadeIn,
        Stay,
        FadeOut,
        End,
    };

    public IntroState nowIntroState;
    public Image titleImage;

    float aniTime;
    float stayTime = 2.0f;

    void Update()
    {
        switch (nowIntroState)
        {
            case IntroState.FadeIn:
                aniTime += Time.deltaTime;
                titleImage.color = Vector4.Lerp(new Vector4(1, 1, 1, 0), new Vector4(1, 1, 1, 1), aniTime);
                // aniTime is reset after the fade-in so the fade-out also runs from 0 to 1.
                // stayTime is never reset, so the hold happens once per component.
                if(aniTime >= 1.0f)
                {
                    nowIntroState = IntroState.Stay;
                    aniTime = 0;
                }
                break;
            case IntroState.Stay:
                stayTime -= Time.deltaTime;
                if(stayTime < 0)
                {
                    nowIntroState = IntroState.FadeOut;
                }
                break;
            case IntroState.FadeOut:
                aniTime += Time.deltaTime;
                titleImage.color = Vector4.Lerp(new Vector4(1, 1, 1,1), new Vector4(1, 1, 1, 0), aniTime);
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
        OutGameManager.instance.ChangeUI(UiState.Base);
    }
}
