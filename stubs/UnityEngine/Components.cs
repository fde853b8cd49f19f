// Stand-in for Unity's UnityEngine components, not the engine: an orthographic camera, colliders
// and ray casts, sprites, text, the canvas, audio and the Android bridge, with only the members
// that the scripts call. Nothing is drawn or heard: audio and the Android bridge log what they do.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Orthographic, looking along +z, between screen pixels and world points.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main => GameObject.all.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();
        float PixelsPerUnit => Screen.height / (2 * orthographicSize);

        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(
            (p.x - transform.position.x) * PixelsPerUnit + Screen.width / 2f,
            (p.y - transform.position.y) * PixelsPerUnit + Screen.height / 2f, p.z - transform.position.z);

        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(
            (p.x - Screen.width / 2f) / PixelsPerUnit + transform.position.x,
            (p.y - Screen.height / 2f) / PixelsPerUnit + transform.position.y, p.z + transform.position.z);

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public abstract class Collider2D : Behaviour
    {
        internal abstract bool OverlapPoint(Vector2 p);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override bool OverlapPoint(Vector2 p) => Colliders.InBox(transform, size, p);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override bool OverlapPoint(Vector2 p) =>
            new Vector3(p.x - transform.position.x, p.y - transform.position.y).magnitude <= radius * transform.localScale.x;
    }

    static class Colliders
    {
        /// <summary>Whether the point lies in a box of this size, centred on the transform and scaled by it, seen along z.</summary>
        internal static bool InBox(Transform t, Vector2 size, Vector2 p) =>
            System.Math.Abs(p.x - t.position.x) <= size.x * t.localScale.x / 2 &&
            System.Math.Abs(p.y - t.position.y) <= size.y * t.localScale.y / 2;

        internal static IEnumerable<T> Enabled<T>() where T : Behaviour =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).Where(c => c.enabled);
    }

    public static class Physics
    {
        /// <summary>The enabled box colliders that a ray along z passes through.</summary>
        public static RaycastHit[] RaycastAll(Ray ray) => Colliders.Enabled<BoxCollider>()
            .Where(b => Colliders.InBox(b.transform, b.size, ray.origin))
            .Select(b => new RaycastHit { collider = b }).ToArray();
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapPointAll(Vector2 point) => Colliders.Enabled<Collider2D>().Where(c => c.OverlapPoint(point)).ToArray();
    }

    public class Sprite : Object
    {
        public Bounds bounds;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class AudioClip : Object
    {
        public float length = 0.3f;
    }

    /// <summary>Logs what it plays; a one-shot counts as playing for its clip's length.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool playing;
        float oneShotEnd;
        public bool isPlaying => playing || Time.unscaledTime < oneShotEnd;

        public void Play()
        {
            playing = true;
            Application.Log($"AudioSource {name}: Play {clip?.name}");
        }

        public void Stop()
        {
            playing = false;
            oneShotEnd = 0;
            Application.Log($"AudioSource {name}: Stop");
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            oneShotEnd = Time.unscaledTime + clip.length;
            Application.Log($"AudioSource {name}: PlayOneShot {clip.name} {volumeScale}");
        }
    }

    /// <summary>The Android Java bridge: records the calls made on each object and logs the void calls with their arguments.</summary>
    public class AndroidJavaObject
    {
        readonly string className;
        readonly List<string> calls = new List<string>();
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args) =>
            Application.Log($"AndroidJavaObject {className}.{methodName}({string.Join(", ", args)})");

        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add($"{methodName}({string.Join(", ", args)})");
            return this is T self ? self : default;
        }

        public T GetStatic<T>(string fieldName) =>
            (T)(typeof(T) == typeof(string) ? className + "." + fieldName : (object)new AndroidJavaObject(className + "." + fieldName));

        public override string ToString() => string.Join(" ", calls.Prepend(className));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
