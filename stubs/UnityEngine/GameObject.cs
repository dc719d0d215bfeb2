// Stand-in for UnityEngine (the Unity engine): GameObject, its components and its active state.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] private readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool constructing;
        [NonSerialized] internal bool prefab;
        [NonSerialized] internal bool dying;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, components.Contains(typeof(RectTransform)), false)
        {
            foreach (var type in components.Where(t => t != typeof(Transform) && t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
        }

        internal GameObject(string name, bool rect, bool constructing)
        {
            this.name = name;
            this.constructing = constructing;
            var t = rect ? new RectTransform() : new Transform();
            t.gameObject = this;
            this.components.Add(t);
            EngineLoop.Register(this);
        }

        internal List<Component> Components => components;

        public Transform transform => (Transform)components[0];

        public GameObject gameObject => this;

        public bool activeSelf { get; internal set; } = true;

        // Prefab assets (EngineLoop.MarkAsPrefab) and copies still being built are never active.
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || dying || !activeSelf)
                {
                    return false;
                }

                var parent = transform.parent;
                return parent == null ? !constructing && !prefab : parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            // Once the object is destroyed, this stub silently ignores SetActive, whereas Unity
            // throws a MissingReferenceException when a method is called on a destroyed
            // GameObject.
            if (activeSelf == value || destroyed)
            {
                return;
            }

            bool was = activeInHierarchy;
            activeSelf = value;
            ActiveMaybeChanged(was);
        }

        internal void ActiveMaybeChanged(bool was)
        {
            bool now = activeInHierarchy;
            if (was != now)
            {
                PropagateActive(now);
            }
        }

        // Awake/OnEnable (or OnDisable) down the part of the hierarchy whose activeInHierarchy just changed.
        internal void PropagateActive(bool active)
        {
            if (activeInHierarchy != active)
            {
                return;
            }

            foreach (var c in components.ToArray())
            {
                if (c.destroyed || !ReferenceEquals(c.gameObject, this))
                {
                    continue;
                }

                if (active)
                {
                    if (activeInHierarchy)
                    {
                        c.Activate();
                    }
                }
                else
                {
                    c.Deactivate();
                    if (c is MonoBehaviour mb)
                    {
                        Coroutines.StopAll(mb);
                    }
                }
            }

            foreach (var child in transform.Children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.PropagateActive(active);
                }
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform))
            {
                return transform is RectTransform rt ? rt : ToRectTransform();
            }

            if (type == typeof(Transform))
            {
                return transform;
            }

            if (type.GetCustomAttributes<DisallowMultipleComponent>(true).Any() && GetComponent(type) != null)
            {
                Debug.LogWarning($"The component {type.Name} can't be added because {name} already contains the same component.");
                return null;
            }

            foreach (var required in type.GetCustomAttributes<RequireComponent>(true).SelectMany(r => r.Types))
            {
                if (!required.IsAbstract && GetComponent(required) == null)
                {
                    AddComponent(required);
                }
            }

            var c = AttachNew(type);
            if (activeInHierarchy)
            {
                c.Activate();
            }

            return c;
        }

        internal Component AttachNew(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b)
            {
                EngineLoop.Register(b);
            }

            return c;
        }

        // The Transform becomes a RectTransform in place: same parent, children and local values.
        private RectTransform ToRectTransform()
        {
            var old = transform;
            var rt = new RectTransform { gameObject = this };
            var parent = old.parent;
            if (parent != null)
            {
                parent.Children[parent.Children.IndexOf(old)] = rt;
                rt.parentTransform = parent;
            }

            foreach (var child in old.Children)
            {
                child.parentTransform = rt;
                rt.Children.Add(child);
            }

            components[0] = rt;
            rt.localPosition = old.localPosition;
            rt.localRotation = old.localRotation;
            rt.localScale = old.localScale;
            old.destroyed = true;
            return rt;
        }

        public T GetComponent<T>() => components.Where(Live).OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(c => Live(c) && type.IsInstanceOfType(c));

        public T[] GetComponents<T>() => components.Where(Live).OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Tree(includeInactive).SelectMany(go => go.GetComponents<T>()).ToArray();
        }

        public T GetComponentInParent<T>() => GetComponentsInParent<T>().FirstOrDefault();

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            for (var t = transform; t != null; t = t.parent)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    found.AddRange(t.gameObject.GetComponents<T>());
                }
            }

            return found.ToArray();
        }

        // This object and its descendants, depth first; inactive ones only when asked.
        internal IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                yield break;
            }

            yield return this;
            foreach (var child in transform.Children.ToArray())
            {
                foreach (var go in child.gameObject.Tree(includeInactive))
                {
                    yield return go;
                }
            }
        }

        private static bool Live(Component c) => !c.destroyed;
    }
}
