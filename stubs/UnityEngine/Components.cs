// Stand-in for the Unity engine's built-in components (not the engine itself): cameras with real
// projections, box colliders and raycasts, and renderers, animations, sounds and texts that only
// remember what they were told. No renderer, audio output or physics engine.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60, orthographicSize = 5;
        public bool orthographic;

        public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy && !g.destroyed)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        float aspect => (float)Screen.width / Screen.height;

        // A viewport point at depth z in the camera's own space.
        Vector3 Local(float vx, float vy, float z)
        {
            float h = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3((2 * vx - 1) * h * aspect, (2 * vy - 1) * h, z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + transform.rotation * Local(p.x / Screen.width, p.y / Screen.height, p.z);
        public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(ScreenToViewportPoint(p));

        public Ray ViewportPointToRay(Vector3 v) => orthographic
            ? new Ray(transform.position + transform.rotation * Local(v.x, v.y, 0), transform.forward)
            : new Ray(transform.position, transform.rotation * Local(v.x, v.y, 1));

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            var unit = Local(1, 1, orthographic ? 0 : l.z);
            return new Vector3((l.x / unit.x + 1) / 2 * Screen.width, (l.y / unit.y + 1) / 2 * Screen.height, l.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one, center;

        // The world-space box around this collider's corners.
        internal (Vector3 min, Vector3 max) Bounds()
        {
            var c = Enumerable.Range(0, 8).Select(i => transform.TransformPoint(center + Vector3.Scale(size / 2,
                new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1)))).ToArray();
            return (new Vector3(c.Min(v => v.x), c.Min(v => v.y), c.Min(v => v.z)), new Vector3(c.Max(v => v.x), c.Max(v => v.y), c.Max(v => v.z)));
        }

        // Where the ray enters the box, or infinity when it misses it or starts inside it.
        internal float Enter(Ray ray)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin), d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, cs = { center.x, center.y, center.z }, ss = { size.x, size.y, size.z };
            for (int i = 0; i < 3; i++)
            {
                float lo = (cs[i] - ss[i] / 2 - os[i]) / ds[i], hi = (cs[i] + ss[i] / 2 - os[i]) / ds[i];
                if (ds[i] == 0 && Math.Abs(os[i] - cs[i]) > ss[i] / 2) return float.PositiveInfinity;
                if (ds[i] == 0) continue;
                near = Math.Max(near, Math.Min(lo, hi));
                far = Math.Min(far, Math.Max(lo, hi));
            }
            return near >= 0 && near <= far ? near : float.PositiveInfinity;
        }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, Mathf.Infinity);

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { distance = Mathf.Infinity };
            foreach (var c in Engine.Colliders())
            {
                float t = c.Enter(ray);
                if (t <= maxDistance && t < hit.distance) hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
            }
            return hit.collider != null;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class AnimationState { }

    public class Animation : Behaviour
    {
        public string playing;
        /// <summary>
        /// CrossFade only stores the name here; Unity fades into the named animation over time.
        /// </summary>
        public void CrossFade(string animation) => playing = animation;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Play, Stop and PlayOneShot only write a log line here; Unity plays or stops the sound.
        /// </summary>
        public void Play() => Engine.Log("[sound] " + clip?.name);
        public void Stop() => Engine.Log("[sound] stop " + clip?.name);
        public void PlayOneShot(AudioClip clip) => Engine.Log("[sound] " + clip?.name);
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
