// Engine stand-in: a plain Animator. The example gives each animated prefab its clips (state, length,
// looping, the state that follows, events as time and method) and its int-parameter transitions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Serializable]
    public class AnimationClipInfo
    {
        public string state;
        public float length = 1;
        public bool loop;
        public string next;
        public List<(float time, string method)> events = new List<(float, string)>();
    }

    [Serializable]
    public class AnimatorTransition
    {
        public string parameter;
        public int value;
        public string state;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime;
        public float length;
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        public List<AnimationClipInfo> clips = new List<AnimationClipInfo>();
        public List<AnimatorTransition> transitions = new List<AnimatorTransition>();
        public float speed = 1;
        [NonSerialized] AnimationClipInfo current;
        [NonSerialized] float time;

        /// <summary>Adds a clip; the first one added is the state the animator starts in.</summary>
        public AnimationClipInfo AddClip(string state, float length, bool loop, string next = null, params (float time, string method)[] events)
        {
            var clip = new AnimationClipInfo { state = state, length = length, loop = loop, next = next };
            clip.events.AddRange(events);
            clips.Add(clip);
            return clip;
        }
        public void AddTransition(string parameter, int value, string state) =>
            transitions.Add(new AnimatorTransition { parameter = parameter, value = value, state = state });

        AnimationClipInfo Current => current ??= clips.FirstOrDefault();

        public void Play(string state) => Play(state, -1, float.NegativeInfinity);
        public void Play(string state, int layer, float normalizedTime)
        {
            AnimationClipInfo clip = clips.FirstOrDefault(c => c.state == state);
            if (clip == null) return;
            if (clip == current && float.IsNegativeInfinity(normalizedTime)) return;
            current = clip;
            time = float.IsNegativeInfinity(normalizedTime) ? 0 : normalizedTime * clip.length;
        }

        public void SetInteger(string name, int value)
        {
            // This stub plays the first transition with this parameter and value at once, whatever
            // the current state. Unity instead stores the value, and the controller's transitions
            // from the current state test it.
            AnimatorTransition t = transitions.FirstOrDefault(x => x.parameter == name && x.value == value);
            if (t != null) Play(t.state);
        }
        /// <summary>
        /// This stub ignores the value; Unity stores it as a parameter that the controller's
        /// transitions can test.
        /// </summary>
        public void SetFloat(string name, float value) { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            // This stub ignores the layer argument; Unity reads the state of the given layer.
            AnimationClipInfo c = Current;
            return new AnimatorStateInfo { state = c?.state, length = c?.length ?? 0, normalizedTime = c == null ? 0 : time / c.length };
        }

        /// <summary>Advances every playing animator by the frame's time, sending the events its clip passes.</summary>
        internal static void StepAll()
        {
            foreach (Animator a in Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Animator>()).ToList())
                if (!a.destroyed && a.enabledValue) a.Step(Time.deltaTime * a.speed);
        }

        void Step(float dt)
        {
            AnimationClipInfo clip = Current;
            if (clip == null || dt <= 0) return;
            float from = time, to = time + dt;
            time = to;
            foreach (var e in clip.events)
                for (float at = e.time; at < to; at += clip.length)
                {
                    if (at >= from) Fire(e.method);
                    if (!clip.loop || clip.length <= 0) break;
                }
            if (!clip.loop && time >= clip.length && clip.next != null && current == clip) Play(clip.next);
        }

        void Fire(string method)
        {
            foreach (MonoBehaviour b in gameObject.components.OfType<MonoBehaviour>().ToList())
                if (b.isActiveAndEnabled && Engine.FindMethod(b.GetType(), method) != null) Engine.Call(b, method);
        }
    }
}
