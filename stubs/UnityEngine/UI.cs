// Engine stand-in: the UI parts the scripts use (Text, Image, Slider, Button with its click event,
// UnityEvent) and the EventSystem. Nothing is drawn: the values are kept for the example's "show".
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
        public object argument;
    }

    /// <summary>Calls set in the editor (kept, and pointed into a copy by Instantiate) and listeners added at run time.</summary>
    [Serializable]
    public class UnityEvent
    {
        public List<PersistentCall> persistentCalls = new List<PersistentCall>();
        [NonSerialized] List<UnityAction> listeners;

        public void AddPersistentListener(Object target, string methodName, object argument = null) =>
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
        public void AddListener(UnityAction call) => (listeners ??= new List<UnityAction>()).Add(call);
        public void RemoveListener(UnityAction call) => listeners?.Remove(call);

        public void Invoke()
        {
            foreach (PersistentCall p in persistentCalls.ToArray())
            {
                if (p.target == null) continue;
                MethodInfo m = p.target.GetType().GetMethod(p.methodName, BindingFlags.Instance | BindingFlags.Public);
                try { m.Invoke(p.target, m.GetParameters().Length == 0 ? null : new[] { p.argument }); }
                catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            }
            if (listeners == null) return;
            foreach (UnityAction call in listeners.ToArray())
            {
                try { call(); }
                catch (Exception ex) { Debug.LogException(ex); }
            }
        }
    }
}

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Texture : Object { }
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class RawImage : MaskableGraphic { }

    public class Selectable : Behaviour
    {
        public Graphic targetGraphic;
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public float maxValue = 1;
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>UI is reached by click, not by tap: the pointer is never over a UI object.</summary>
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }
        void OnEnable() { current = this; }
        public bool IsPointerOverGameObject() => false;
    }
}
