// Stand-in of the Unity engine (UnityEngine) for running the game headless: not Unity's code.
// Camera, 2D physics, renderers, audio, assets, UI, event system (state only, nothing drawn or played), scene manager.
using System;

namespace UnityEngine
{
    // Orthographic camera looking along +z from its position.
    public class Camera : Behaviour
    {
        /// <summary>
        /// Gives the first live camera on an active object, with no tag or enabled check, unlike
        /// Unity, which returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (var c in Host.components) if (c is Camera cam && !c.destroyed && c.go.activeInHierarchy) return cam;
                return null;
            }
        }

        public float orthographicSize { get; set; } = 5;
        float? aspectSet;
        public float aspect { get { return aspectSet ?? (float)Screen.width / Screen.height; } set { aspectSet = value; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float h = orthographicSize;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * h * aspect, c.y + (p.y / Screen.height * 2 - 1) * h, p.z + c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            float h = orthographicSize;
            return new Vector3(((w.x - c.x) / (h * aspect) + 1) / 2 * Screen.width, ((w.y - c.y) / h + 1) / 2 * Screen.height, w.z - c.z);
        }
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size { get; set; } = Vector2.one;

        /// <summary>
        /// The box follows only position and scale and has no offset here, unlike Unity, where a
        /// BoxCollider2D can be offset and turns with its transform's rotation.
        /// </summary>
        internal void Box(out Vector2 min, out Vector2 max)
        {
            Vector3 s = transform.WorldScale;
            Vector2 c = transform.position;
            var e = new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
            min = c - e;
            max = c + e;
        }
    }

    public struct RaycastHit2D
    {
        public BoxCollider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        // Nearest enabled box on an active object along the ray, no length limit; a box holding the origin is hit at 0.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var hit = new RaycastHit2D();
            float best = float.PositiveInfinity;
            Vector2 d = direction.normalized;
            foreach (var c in Host.components)
            {
                if (!(c is BoxCollider2D box) || c.destroyed || !box.enabled || !c.go.activeInHierarchy) continue;
                box.Box(out var lo, out var hi);
                float t0 = 0, t1 = float.PositiveInfinity;
                if (!Slab(origin.x, d.x, lo.x, hi.x, ref t0, ref t1) || !Slab(origin.y, d.y, lo.y, hi.y, ref t0, ref t1) || t0 >= best) continue;
                best = t0;
                hit = new RaycastHit2D { collider = box };
            }
            return hit;
        }

        static bool Slab(float o, float d, float lo, float hi, ref float t0, ref float t1)
        {
            if (Math.Abs(d) < 1e-9f) return o >= lo && o <= hi;
            float a = (lo - o) / d, b = (hi - o) / d;
            if (a > b) (a, b) = (b, a);
            t0 = Math.Max(t0, a);
            t1 = Math.Min(t1, b);
            return t0 <= t1;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; } = Vector2.one;
        public Sprite sprite { get; set; }

        /// <summary>
        /// Bounds come from size and world scale only, ignoring the sprite and rotation, unlike
        /// Unity, where a simply drawn sprite's bounds follow the sprite itself.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.WorldScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Only logs the trigger; nothing changes state, unlike Unity's Animator, which sets the
        /// trigger parameter.
        /// </summary>
        public void SetTrigger(string name) => Debug.Log("Animator " + gameObject.name + " trigger " + name);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }

        public void Play() => Log("play", clip);
        public void Stop() => Log("stop", clip);
        public void PlayOneShot(AudioClip clip) => Log("play one shot", clip);
        void Log(string what, AudioClip c) => Debug.Log("AudioSource " + what + " " + (c is null ? "none" : c.name) + (mute ? " (muted)" : ""));
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class RawImage : Behaviour
    {
        public Texture2D texture { get; set; }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        internal static EventSystem cur;
        // The most recently awoken live one, while it is enabled; a disabled one is not current.
        public static EventSystem current => cur is null || cur.destroyed || !cur.enabled ? null : cur;
        void Awake() { cur = this; }
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.RequestLoad(sceneBuildIndex);
        public static void LoadScene(string sceneName) => Host.RequestLoad(sceneName);
        public static Scene GetActiveScene() => Host.scene;
    }
}
