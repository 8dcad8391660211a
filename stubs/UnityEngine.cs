// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, rendering/audio/physics components
// and inspector attributes, with Unity's documented meanings, written from the game's calls; not Unity's code.
// The frame loop, time, input and application live in UnityEngine.Engine.cs, the math types in UnityEngine.Math.cs.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// GameObjects register with Engine when built, and Find and Camera.main then scan
    /// Engine.AllObjects in that order; new scripts, Invoke timers and SendMessage calls are also
    /// routed through Engine. Transforms build their world position, rotation and scale from their
    /// own local values and the parent chain.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; } = "";
        public override string ToString() => name + " (" + GetType().FullName + ")";
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.Register(this);
        }

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only a change to active in the hierarchy is reported to Engine, through BecameActive;
        /// deactivating calls nothing here, unlike Unity, which sends OnDisable to the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == active) return;
            bool wasActive = activeInHierarchy;
            active = value;
            if (!wasActive && activeInHierarchy) Engine.BecameActive(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t) return t;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (var c in components)
                if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Activator.CreateInstance<T>();
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) Engine.ComponentAdded(b);
            return c;
        }

        // First object active in the hierarchy with this name.
        public static GameObject Find(string name)
        {
            // Compares the whole name only: unlike Unity, a name containing '/' is not followed as
            // a path down through children.
            foreach (var go in Engine.AllObjects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        // Calls the parameterless method of that name on every script of this object (not sent to inactive objects).
        public void SendMessage(string methodName)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour b && Engine.CallIfPresent(b, methodName)) received = true;
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.AddTimer(this, methodName, time, 0f);
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 0.00001f) throw new ArgumentException("Invoke repeat rate has to be larger than 0.00001");
            Engine.AddTimer(this, methodName, time, repeatRate);
        }
        public void CancelInvoke() => Engine.CancelTimers(this, null);
        public void CancelInvoke(string methodName) => Engine.CancelTimers(this, methodName);
        public bool IsInvoking() => Engine.HasTimer(this, null);
        public bool IsInvoking(string methodName) => Engine.HasTimer(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get; set; } = Vector3.zero;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get => parentTransform; set => SetParent(value, true); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Mul(parentTransform.lossyScale, localScale);

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        // A point in this transform's space to world space (scale, then rotation, then position, up the chain).
        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 inParent = localRotation * Vector3.Mul(localScale, p) + localPosition;
            return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
        }

        internal Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 inParent = parentTransform == null ? world : parentTransform.InverseTransformPoint(world);
            return Vector3.Div(Quaternion.Inverse(localRotation) * (inParent - localPosition), localScale);
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            for (var t = newParent; t != null; t = t.parentTransform)
                if (t == this) throw new InvalidOperationException("A transform cannot become a child of itself or of its own child.");
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 worldPos = position, worldScale = lossyScale;
            Quaternion worldRot = rotation;

            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);

            if (worldPositionStays)
            {
                position = worldPos;
                rotation = worldRot;
                localScale = newParent == null ? worldScale : Vector3.Div(worldScale, newParent.lossyScale);
            }
            if (!wasActive && gameObject.activeInHierarchy) Engine.BecameActive(gameObject);
        }

        // Moves along this transform's own axes (rotation applied, scale not).
        public void Translate(Vector3 translation) => position += rotation * translation;

        // Rotates by Euler angles about this transform's own axes.
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

        // Rotates position and orientation by angle degrees about a world axis through point.
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
            mainTextureScale = source.mainTextureScale;
        }

        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; } = Vector2.zero;
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        // Plain reference: no per-renderer copy is made here.
        public Material material { get; set; }
        /// <summary>
        /// material and sharedMaterial are one property here, so a change through either reaches
        /// every renderer holding that material; in Unity, reading material first gives the
        /// renderer its own copy.
        /// </summary>
        public Material sharedMaterial { get => material; set => material = value; }
    }

    public class MeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
    }

    public class Camera : Behaviour
    {
        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.AllObjects)
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    foreach (var c in go.components)
                        if (c is Camera cam && cam.enabled) return cam;
                }
                return null;
            }
        }
    }

    public class Rigidbody : Component { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // Rigidbody on this object or its nearest ancestor.
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    var rb = t.gameObject.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }
    }

    // Its center is not modelled: the sphere sits at the object's world position.
    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }

    public class AudioClip : Object
    {
        public AudioClip() { }
        public AudioClip(string name) { this.name = name; }
    }

    // The console stands in for the speaker: each Play writes one line.
    public class AudioSource : Behaviour
    {
        bool paused;

        public AudioClip clip { get; set; }
        /// <summary>
        /// Any value is kept as set, unlike Unity, which clamps an AudioSource's volume to the
        /// range 0 to 1.
        /// </summary>
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            Console.WriteLine("Sound: " + (clip == null ? "none" : clip.name) + " (volume " +
                              volume.ToString("0.00", CultureInfo.InvariantCulture) + ")");
            isPlaying = true;
            paused = false;
        }
        public void Pause() { if (isPlaying) paused = true; isPlaying = false; }
        public void UnPause() { if (paused) isPlaying = true; paused = false; }
        public void Stop() { isPlaying = false; paused = false; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    // The game only names this namespace in `using`; no UI type is called.
    internal static class Marker { }
}
