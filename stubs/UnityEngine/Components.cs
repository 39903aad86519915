// Stand-in for Unity's built-in components and assets (not Unity itself): they hold the state the
// scripts change; physics, rendering and sound output are not simulated.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float drag, mass = 1f;
        public bool isKinematic, freezeRotation;
        public Vector3 velocity;

        /// <summary>The force acts for one 0.02 s physics step.</summary>
        public void AddForce(Vector3 force)
        {
            if (!isKinematic) velocity += force / mass * 0.02f;
        }
    }

    public class Collider : Behaviour { }

    public class CapsuleCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject { get; private set; }
        public Collision(GameObject other) { gameObject = other; }
    }

    public class Camera : Behaviour { }

    public class Light : Behaviour { }

    public class AudioListener : Behaviour { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { if (source != null) color = source.color; }
    }

    public class MeshRenderer : Component
    {
        bool ownMaterial;
        public Material sharedMaterial = new Material();

        /// <summary>The first read gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; }
                return sharedMaterial;
            }
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];

        public void Clear()
        {
            vertices = new Vector3[0];
            normals = new Vector3[0];
            uv = new Vector2[0];
            triangles = new int[0];
        }
    }

    public class MeshFilter : Component
    {
        Mesh current;
        public Mesh mesh { get { if (!current) current = new Mesh(); return current; } set { current = value; } }
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        float startTime;
        public AudioClip clip;
        public int priority = 128;
        public float minDistance = 1f, maxDistance = 500f, volume = 1f, spatialBlend;
        public bool loop;

        public void Play() { playing = true; startTime = Time.time; }
        public void Stop() { playing = false; }

        /// <summary>True from Play until the clip's length has passed, or until Stop when looping.</summary>
        public bool isPlaying { get { return playing && clip && (loop || Time.time - startTime < clip.length); } }

        /// <summary>Plays the clip on a new object that is destroyed once the clip has played.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.spatialBlend = 1f;
            source.Play();
            Destroy(go, clip ? clip.length : 0f);
        }
    }

    public class Animation : Behaviour
    {
        string playing;
        public bool Play(string animation) { playing = animation; return true; }
        public void CrossFade(string animation) { playing = animation; }
        public bool IsPlaying(string animation) { return playing == animation; }
    }

    public class Animator : Behaviour
    {
        /// <summary>Host side: the state last played or faded to.</summary>
        public string stateName { get; private set; }
        public void Play(string stateName) { this.stateName = stateName; }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { this.stateName = stateName; }
    }

    /// <summary>
    /// Drawn at transform.position in viewport units (0 to 1 of the screen) plus pixelInset in pixels.
    /// </summary>
    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition)
        {
            var p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }
}
