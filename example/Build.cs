// Unity's part: one helper for each shape the scene and prefab builders repeat.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
    public static GameObject Obj(string name, Transform parent = null)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        return g;
    }

    public static GameObject Obj(string name, Transform parent, Vector3 position)
    {
        GameObject g = Obj(name, parent);
        g.transform.localPosition = position;
        return g;
    }

    /// <summary>A UI object (with a RectTransform).</summary>
    public static GameObject Ui(string name, Transform parent = null)
    {
        GameObject g = Obj(name, parent);
        g.AddComponent<RectTransform>();
        return g;
    }

    public static Transform Canvas(string name = "Canvas")
    {
        GameObject g = Ui(name);
        g.AddComponent<Canvas>();
        return g.transform;
    }

    public static Text Label(Transform parent, string name, string text = "")
    {
        Text t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Picture(Transform parent, string name)
    {
        Image i = Ui(name, parent).AddComponent<Image>();
        i.sprite = new Sprite { name = name };
        return i;
    }

    /// <summary>A button whose click calls a public method of a behaviour, as set in the editor.</summary>
    public static Button Button(Transform parent, string name, UnityEngine.Object target, string method, object argument = null)
    {
        Image i = Picture(parent, name);
        Button b = i.gameObject.AddComponent<Button>();
        b.targetGraphic = i;
        if (target != null) b.onClick.AddPersistentListener(target, method, argument);
        return b;
    }

    public static Slider Bar(Transform parent, string name, float max = 1)
    {
        Slider s = Ui(name, parent).AddComponent<Slider>();
        s.maxValue = max;
        return s;
    }

    public static Camera MainCamera(Vector3 position, Vector3 euler)
    {
        GameObject g = Obj("Main Camera", null, position);
        g.tag = "MainCamera";
        g.transform.localRotation = Quaternion.Euler(euler);
        g.AddComponent<AudioSource>();
        return g.AddComponent<Camera>();
    }

    /// <summary>An effect of the effects pack: its settings, a sound that follows the sound option, particles that fade with it.</summary>
    public static GameObject Effect(Transform parent, string name)
    {
        GameObject g = Obj(name, parent);
        g.AddComponent<EffectSettings>();
        g.AddComponent<AudioSource>();
        g.AddComponent<EffectSoundOnOff>();
        GameObject p = Obj("Particles", g.transform);
        p.AddComponent<ParticleSystem>();
        p.AddComponent<FadeInOutParticles>();
        return g;
    }

    /// <summary>An object that starts hidden.</summary>
    public static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    public static GameObject Hidden(Component c) => Hidden(c.gameObject);

    /// <summary>An over screen's two ad buttons and their icons, hidden until the screen shows them.</summary>
    public static (GameObject coin, GameObject exp, GameObject coinIcon, GameObject expIcon) AdButtons(Transform p, MonoBehaviour screen) =>
        (Hidden(Button(p, "ShowAdsButtonCoin", screen, "ShowAdsButtonClickCoin")), Hidden(Button(p, "ShowAdsButtonExp", screen, "ShowAdsButtonClickExp")),
            Hidden(Picture(p, "AdsCoinIcon")), Hidden(Picture(p, "AdsExpIcon")));

    /// <summary>The looping background music object a scene's manager switches with the sound option.</summary>
    public static GameObject Bgm()
    {
        GameObject bgm = Obj("BGM");
        bgm.AddComponent<AudioSource>().loop = true;
        return bgm;
    }

    public static PlayerSounds Sounds() =>
        new PlayerSounds { attackSound = new[] { new AudioClip { name = "Swing" } }, dieSound = new AudioClip { name = "Die" } };

    /// <summary>Missing art: an empty object registered under that Resources path.</summary>
    public static void Blank(string path) => Resources.Register(path, () => new GameObject());

    /// <summary>Missing icons: a blank sprite under each path.</summary>
    public static void BlankSprites(string folder, params string[] names)
    {
        foreach (string n in names) Resources.Register(folder + "/" + n, () => new Sprite());
    }

    public static void Prefab(string path, Func<GameObject> make) => Resources.Register(path, make);
}
