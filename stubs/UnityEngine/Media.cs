// Engine stand-in: audio, renderers, materials, shaders, particles and gizmos keep the values set and
// play or draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always gives a new Shader with that name, unlike Unity, which returns null for a shader
        /// it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Material() { }
        public Material(Material source)
        {
            name = source.name; shader = source.shader; color = source.color; mainTexture = source.mainTexture;
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }
        /// <summary>
        /// Drops the value, so nothing can read it back, unlike Unity, which stores it on the
        /// material.
        /// </summary>
        public void SetFloat(string name, float value) { }
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        [NonSerialized] Material instance;
        /// <summary>The first access gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get => instance ??= sharedMaterial == null ? new Material() : new Material(sharedMaterial);
            set => instance = value;
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Color color = Color.white; }

    public class ParticleSystem : Component
    {
        public bool emissionEnabled = true;
        public void Play() { }
        public void Stop() { }
        public EmissionModule emission => new EmissionModule(this);

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem s) { system = s; }
            public bool enabled { get => system.emissionEnabled; set => system.emissionEnabled = value; }
        }
    }

    /// <summary>Gizmos draw only in the editor; here they keep the colour and draw nothing.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
    }
}
