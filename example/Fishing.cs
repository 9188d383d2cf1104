// Unity's part: the scene Fishing (manager, panels, the angler, the cork and the water).
using UnityEngine;

/// <summary>
/// Builds the Fishing scene. It creates a FishingManager given the canvas, the music, the play
/// panel and the hidden pause panel shared with the mine. It also places a cork in front of the
/// angler with its two particle effects, a FishingPlayer that holds the cork, and the water.
/// </summary>
public static class Fishing
{
    public static void Register()
    {
        Engine.AddScene("Fishing", Scene);
    }

    static void Scene()
    {
        Transform canvas = Build.Canvas();
        Build.MainCamera(new Vector3(0, 3, -8), new Vector3(15, 0, 0));
        FishingManager m = Build.Obj("FishingManager").AddComponent<FishingManager>();
        m.getCanvas = canvas;
        m.BGM = Build.Bgm();

        FishingPlayUi play = Build.Ui("PlayUI", canvas).AddComponent<FishingPlayUi>();
        Build.Picture(play.transform, "FoodIcon");
        // One label is shared: the manager and the play panel both write the food count to it.
        m.foodText = play.foodText = Build.Label(play.transform, "FoodText");
        Build.Button(play.transform, "PauseButton", play, "PauseButton");
        m.playUi = play.gameObject;
        m.pauseUi = Mining.PausePanel<FishingPause>(canvas);

        Cork cork = Build.Obj("Cork", null, new Vector3(0, 0, 4)).AddComponent<Cork>();
        cork.corkAnimator = cork.gameObject.AddComponent<Animator>();
        cork.corkAnimator.AddClip("CorkIdle", 1, true);
        cork.corkAnimator.AddClip("CorkDown", 0.5f, true);
        cork.corkDownEffect = Build.Obj("CorkDownEffect", cork.transform);
        cork.corkDownEffect.AddComponent<ParticleSystem>();
        cork.fishDrop = Build.Obj("FishDrop", cork.transform);
        cork.fishDrop.AddComponent<ParticleSystem>();

        FishingPlayer p = Build.Obj("FishingPlayer").AddComponent<FishingPlayer>();
        p.gameObject.AddComponent<AudioSource>();
        p.playerSounds = Build.Sounds();
        p.cork = cork.gameObject;
        Animator a = p.playAnimator = p.gameObject.AddComponent<Animator>();
        a.AddClip("FishingIdle", 1, true);
        // FishingStart lasts 1.5 s and names CorkCreate at 1 s. FishingEnd leads back into
        // FishingStart.
        a.AddClip("FishingStart", 1.5f, false, null, (1f, "CorkCreate"));
        a.AddClip("FishingEnd", 1, false, "FishingStart");
        // Motion 0 selects FishingStart and Motion 1 selects FishingIdle.
        a.AddTransition("Motion", 0, "FishingStart");
        a.AddTransition("Motion", 1, "FishingIdle");
        m.fishingPlayer = p;

        GameObject water = Build.Obj("Water");
        water.AddComponent<MeshRenderer>();
        water.AddComponent<FishingWater>();
    }
}
