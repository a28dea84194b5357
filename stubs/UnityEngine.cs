// Stand-in for Unity's UnityEngine core: objects, game objects, components, transforms, camera, physics, rendering, animator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal string _name = "";
        internal bool destroyed;

        // A component's name is its game object's.
        public string name
        {
            get => this is Component c && c.go != null ? c.go._name : _name;
            set { if (this is Component c && c.go != null) c.go._name = value; else _name = value; }
        }

        public static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !Engine.destroyQueue.Contains(obj)) Engine.destroyQueue.Add(obj);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject g) return (T)(Object)g.CloneRoot();
            if (original is Component c) return (T)(Object)c.go.CloneRoot().comps[c.go.comps.IndexOf(c)];
            var o = original.Copy();
            o._name = original._name + "(Clone)";
            return (T)o;
        }

        internal Object Copy() => (Object)MemberwiseClone();

        // A destroyed object counts as null, as in Unity.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) { bool x = a, y = b; return x || y ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            _name = name;
            comps.Add(new Transform { go = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)comps[0];
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted, whereas Unity throws when the tag is not defined in the tag
        /// manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.par == null || transform.par.go.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // AddComponent<RectTransform>() turns the object's Transform into a RectTransform (same place in the tree).
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform)) transform.BecomeRect();
                return transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            if (c.NeedsRect && !(transform is RectTransform)) transform.BecomeRect();
            comps.Add(c);
            if (c is MonoBehaviour b) Engine.behaviours.Add(b);
            c.Added();
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in comps) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component c = includeInactive || activeInHierarchy ? GetComponent(type) : null;
            for (int i = 0; c == null && i < transform.children.Count; i++) c = transform.children[i].go.GetComponentInChildren(type, includeInactive);
            return c;
        }

        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

        public Component[] GetComponentsInChildren(Type type)
        {
            var list = new List<Component>();
            Collect(type, list);
            return list.ToArray();
        }

        void Collect(Type type, List<Component> list)
        {
            if (activeInHierarchy) list.AddRange(comps.FindAll(type.IsInstanceOfType));
            foreach (var t in transform.children) t.go.Collect(type, list);
        }

        /// <summary>
        /// Only exact names are matched, whereas Unity's GameObject.Find also accepts a hierarchy
        /// path separated by slashes.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (var g in Engine.objects) if (!g.destroyed && g._name == name && g.activeInHierarchy) return g;
            return null;
        }

        /// <summary>
        /// An undefined tag gives an empty array here, while Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.FindAll(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();

        // Instantiate: the copy is a root with the original's world pose; references into the copied tree are remapped.
        internal GameObject CloneRoot()
        {
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(map);
            copy._name = _name + "(Clone)";
            Transform s = transform, t = copy.transform;
            t.lp = s.position; t.lr = s.rotation; t.ls = s.lossyScale;
            foreach (var o in map.Values)
            {
                if (!(o is Component c) || c is Transform) continue;
                for (var type = c.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(c) is Object v && map.TryGetValue(v, out var nv)) f.SetValue(c, nv);
                c.Cloned();
                if (c is MonoBehaviour b) Engine.behaviours.Add(b);
                c.Added();
            }
            return copy;
        }

        GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var g = new GameObject(_name) { active = active, tag = tag };
            map[this] = g;
            Transform s = transform;
            if (s is RectTransform sr) { g.transform.BecomeRect(); var r = (RectTransform)g.transform; r.size = sr.size; r.piv = sr.piv; }
            Transform t = g.transform;
            t.lp = s.lp; t.lr = s.lr; t.ls = s.ls;
            map[s] = t;
            for (int i = 1; i < comps.Count; i++)
            {
                var c = (Component)comps[i].Copy();
                c.go = g; c.destroyed = false;
                g.comps.Add(c);
                map[comps[i]] = c;
            }
            foreach (var ch in s.children) ch.go.CloneTree(map).transform.SetParent(t, false);
            return g;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag => go.tag;
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponentInChildren(Type type) => go.GetComponentInChildren(type, false);
        internal virtual bool NeedsRect => false;
        internal virtual void Added() { }
        internal virtual void Cloned() { }   // on a copy made by Instantiate: duplicate owned state, drop runtime state
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public static void print(object message) => Debug.Log(message);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        internal override void Cloned() => awoken = started = false;
    }

    public class Transform : Component
    {
        internal Vector3 lp, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;
        internal Transform par;
        internal List<Transform> children = new List<Transform>();

        internal Vector3 ToWorld(Vector3 p)
        {
            for (var t = this; t != null; t = t.par) p = t.lr * Vector3.Mul(t.ls, p) + t.lp;
            return p;
        }

        internal Vector3 ToLocal(Vector3 p)
        {
            if (par != null) p = par.ToLocal(p);
            p = Quaternion.Inverse(lr) * (p - lp);
            return new Vector3(Div(p.x, ls.x), Div(p.y, ls.y), Div(p.z, ls.z));
        }

        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public Vector3 position { get => par == null ? lp : par.ToWorld(lp); set => lp = par == null ? value : par.ToLocal(value); }

        public Quaternion rotation
        {
            get { var q = lr; for (var t = par; t != null; t = t.par) q = t.lr * q; return q; }
            set { var q = value.Normalized(); lr = par == null ? q : Quaternion.Inverse(par.rotation) * q; }
        }

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value.Normalized(); }
        public Vector3 localScale { get => ls; set => ls = value; }
        // World scale, ignoring any skew from rotated, non-uniformly scaled parents.
        public Vector3 lossyScale => par == null ? ls : Vector3.Mul(par.lossyScale, ls);

        // Setting parent keeps the world pose; SetParent(p, false) keeps the local values.
        public Transform parent { get => par; set => SetParent(value, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            for (var t = p; t != null; t = t.par)
                if (ReferenceEquals(t, this)) { Debug.Write("Error: cannot make " + name + " a child of itself or of its own child"); return; }
            Vector3 pos = position, sc = lossyScale; Quaternion rot = rotation;
            par?.children.Remove(this);
            par = p;
            p?.children.Add(this);
            if (!worldPositionStays) return;
            position = pos; rotation = rot;
            Vector3 ps = p == null ? Vector3.one : p.lossyScale;
            ls = new Vector3(Div(sc.x, ps.x), Div(sc.y, ps.y), Div(sc.z, ps.z));
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude > 1e-6f) rotation = Quaternion.LookRotation(d, worldUp);
        }

        // Swaps this Transform for a RectTransform in the same place of the tree.
        internal void BecomeRect()
        {
            var r = new RectTransform { go = go, lp = lp, lr = lr, ls = ls, par = par, children = children };
            foreach (var c in children) c.par = r;
            if (par != null) par.children[par.children.IndexOf(this)] = r;
            go.comps[0] = r;
            destroyed = true;
        }
    }

    // Point anchors: anchoredPosition is the local x/y position, the rect is sizeDelta around the pivot.
    public sealed class RectTransform : Transform
    {
        internal Vector2 size = new Vector2(100, 100), piv = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get => size; set => size = value; }
        public Vector2 pivot { get => piv; set => piv = value; }
        public Vector2 anchoredPosition { get => new Vector2(lp.x, lp.y); set { lp.x = value.x; lp.y = value.y; } }
        public Vector2 offsetMin { get => anchoredPosition - new Vector2(size.x * piv.x, size.y * piv.y); set => SetOffsets(value, offsetMax); }
        public Vector2 offsetMax { get => anchoredPosition + new Vector2(size.x * (1 - piv.x), size.y * (1 - piv.y)); set => SetOffsets(offsetMin, value); }
        public Rect rect => new Rect(-size.x * piv.x, -size.y * piv.y, size.x, size.y);

        void SetOffsets(Vector2 min, Vector2 max)
        {
            size = max - min;
            anchoredPosition = min + new Vector2(size.x * piv.x, size.y * piv.y);
        }
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        public float aspect => (float)Screen.width / Screen.height;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);

        public static Camera main
        {
            get
            {
                foreach (var g in Engine.objects)
                    if (!g.destroyed && g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent(typeof(Camera)) is Camera c && c.enabled) return c;
                return null;
            }
        }

        // Perspective ray from the camera through a screen point (pixels, origin bottom-left); the camera looks along local +z.
        public Ray ScreenPointToRay(Vector3 p)
        {
            // The ray starts at the camera's position, while Unity's starts on the near clip
            // plane.
            float h = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            var local = new Vector3((2 * p.x / Screen.width - 1) * h * aspect, (2 * p.y / Screen.height - 1) * h, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public static class Physics
    {
        // The nearest enabled collider on an active object whose world box the ray enters in front of its origin.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            float best = float.PositiveInfinity;
            foreach (var g in Engine.objects)
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                // Every collider is tested against the same box built from its object's transform,
                // whatever its kind, whereas Unity tests each collider's own shape.
                foreach (var c in g.comps)
                    if (c is Collider col && col.enabled && Bounds.Of(g.transform).Hit(ray, out float d) && d < best)
                    { best = d; hitInfo = new RaycastHit(col, d); }
            }
            return best < float.PositiveInfinity;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Renderer : Component
    {
        Material[] mats = { new Material("Default-Material (Instance)") };
        public Bounds bounds => Bounds.Of(transform);
        /// <summary>
        /// The getter returns the stored material itself, whereas Unity's makes a copy of a shared
        /// material on first access; a material assigned here therefore stays shared with whoever
        /// else holds it.
        /// </summary>
        public Material material { get => mats.Length > 0 ? mats[0] : null; set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
        public Material[] materials => (Material[])mats.Clone();
        internal override void Cloned() => mats = Array.ConvertAll(mats, m => ReferenceEquals(m, null) ? null : (Material)m.Copy());
    }

    public class Material : Object
    {
        internal Material(string name) { _name = name; }
        public Color color { get; set; } = new Color(1, 1, 1);
    }

    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1;
        // The state last played (there are no clips); an inactive or disabled animator plays nothing.
        public string state { get; private set; }
        /// <summary>
        /// The layer and normalizedTime arguments are ignored, and speed changes nothing, unlike
        /// Unity, where they pick the layer, the starting point and the playback rate.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (enabled && go.activeInHierarchy) state = stateName;
        }
    }

    public class Canvas : Behaviour
    {
        public float scaleFactor { get; set; } = 1;
        internal override bool NeedsRect => true;
    }

    public class Font : Object { }
    public class Sprite : Object { }
    public class Texture : Object { }
}
