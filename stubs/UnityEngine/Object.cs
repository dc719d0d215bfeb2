// Stand-in for UnityEngine (the Unity engine): Object with Unity's fake null, Destroy, Instantiate and Find,
// and ScriptableObject.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        private static int nextId;

        [NonSerialized] private readonly int instanceId = ++nextId;
        [NonSerialized] private string objectName = string.Empty;
        // Set when the object is really gone: it then compares equal to null.
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal bool pendingDestroy;

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => objectName;

        internal virtual void SetName(string value) => objectName = value ?? string.Empty;

        public int GetInstanceID() => instanceId;

        public override string ToString() => $"{name} ({GetType().FullName})";

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        public override int GetHashCode() => instanceId;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        // Unity destroys at the end of the current frame; DestroyImmediate at once.
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                EngineLoop.QueueDestroy(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj != null)
            {
                EngineLoop.DestroyNow(obj);
            }
        }

        // No scene loading in the stand-in: every object lives until destroyed or EngineLoop.Reset().
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, true);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Cloner.Clone(original, parent, worldPositionStays);
        }

        // Active objects and their components, as Unity finds them (prefab assets are not in the scene).
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineLoop.SceneObjects()
                .Where(go => go.activeInHierarchy)
                .SelectMany(go => go.Components.Cast<Object>().Prepend(go))
                .Where(o => !o.destroyed && !o.pendingDestroy)
                .OfType<T>()
                .ToArray();
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            Messages.Send(instance, "Awake");
            Messages.Send(instance, "OnEnable");
            return instance;
        }
    }

    // Instantiate: a copy of a GameObject hierarchy (or of one asset). Each component's fields are copied the
    // way Unity serializes them: every instance field that is not readonly, static or [NonSerialized] and whose
    // declared type is serializable (primitives, strings, enums, structs, Objects, arrays and List<T> of those,
    // [Serializable] classes outside System, copied deeply). Delegates, interfaces, readonly fields and other
    // classes keep the value the clone's constructor gave. Object references into the copied hierarchy point to
    // the copies; references outside stay.
    internal static class Cloner
    {
        private static readonly object Skip = new object();
        private static readonly Dictionary<Type, FieldInfo[]> FieldCache = new Dictionary<Type, FieldInfo[]>();

        public static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }

            if (original is Component component)
            {
                var copy = CloneHierarchy(component.gameObject, parent, worldPositionStays, out var map);
                return map.TryGetValue(component, out var c) ? c : copy;
            }

            if (original is GameObject go)
            {
                return CloneHierarchy(go, parent, worldPositionStays, out _);
            }

            var clone = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, clone, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance));
            clone.name = original.name + "(Clone)";
            return clone;
        }

        private static GameObject CloneHierarchy(GameObject original, Transform parent, bool worldPositionStays,
            out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            var root = CreateCopies(original, map, pairs);
            root.name = original.name + "(Clone)";
            foreach (var pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, map);
            }

            // Placed before waking up: Awake and OnEnable run once the copy sits where it belongs.
            foreach (var copy in map.Values.OfType<GameObject>())
            {
                copy.constructing = false;
            }

            if (parent != null)
            {
                root.transform.SetParentSilently(parent);
                if (worldPositionStays)
                {
                    root.transform.position = original.transform.position;
                    root.transform.rotation = original.transform.rotation;
                }
            }
            else if (original.transform.parent != null)
            {
                root.transform.position = original.transform.position;
                root.transform.rotation = original.transform.rotation;
            }

            if (root.activeInHierarchy)
            {
                root.PropagateActive(true);
            }

            return root;
        }

        private static GameObject CreateCopies(GameObject original, Dictionary<Object, Object> map,
            List<KeyValuePair<Component, Component>> pairs)
        {
            var copy = new GameObject(original.name, original.transform is RectTransform, true);
            copy.activeSelf = original.activeSelf;
            map[original] = copy;
            map[original.transform] = copy.transform;
            pairs.Add(new KeyValuePair<Component, Component>(original.transform, copy.transform));
            foreach (var c in original.Components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var cc = copy.AttachNew(c.GetType());
                map[c] = cc;
                pairs.Add(new KeyValuePair<Component, Component>(c, cc));
            }

            foreach (var child in original.transform.Children.ToArray())
            {
                var childCopy = CreateCopies(child.gameObject, map, pairs);
                childCopy.transform.SetParentSilently(copy.transform);
            }

            return copy;
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (var field in Fields(from.GetType()))
            {
                var value = CloneValue(field.GetValue(from), map, depth);
                if (value != Skip)
                {
                    field.SetValue(to, value);
                }
            }
        }

        /// <summary>
        /// Private fields are copied here even without [SerializeField]; Unity's serializer takes
        /// only public fields and fields marked [SerializeField].
        /// </summary>
        private static FieldInfo[] Fields(Type type)
        {
            lock (FieldCache)
            {
                if (!FieldCache.TryGetValue(type, out var fields))
                {
                    var list = new List<FieldInfo>();
                    for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                    {
                        list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                            .Where(f => !f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0 && IsSerializable(f.FieldType)));
                    }

                    fields = FieldCache[type] = list.ToArray();
                }

                return fields;
            }
        }

        private static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }

            if (t.IsValueType)
            {
                // Any struct passes here, whether or not it is marked [Serializable], including
                // structs from System; Unity serializes its own built-in structs and custom
                // structs marked [Serializable].
                return !t.IsPointer && !t.IsByRefLike;
            }

            if (t.IsArray)
            {
                // An array or list whose elements are themselves arrays or lists passes here
                // (int[][] or List<int[]>, for example), while Unity's serializer skips such
                // nested collections.
                return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
            }

            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializable(t.GetGenericArguments()[0]);
            }

            return t.IsClass && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && (t.Attributes & TypeAttributes.Serializable) != 0
                && !(t.Namespace ?? string.Empty).StartsWith("System");
        }

        private static object CloneValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                // A null value stays null in the copy; Unity's serializer instead fills a null
                // field of a [Serializable] class type with a new default instance.
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _:
                    return value;
                case Array array:
                {
                    var elementType = array.GetType().GetElementType();
                    var copy = Array.CreateInstance(elementType, array.Length);
                    for (var i = 0; i < array.Length; i++)
                    {
                        var element = CloneValue(array.GetValue(i), map, depth);
                        copy.SetValue(element == Skip ? null : element, i);
                    }

                    return copy;
                }
            }

            var type = value.GetType();
            if (type.IsValueType)
            {
                return value;
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value)
                {
                    var element = CloneValue(item, map, depth);
                    list.Add(element == Skip ? null : element);
                }

                return list;
            }

            if (depth >= 10 || !IsSerializable(type))
            {
                return Skip;
            }

            var instance = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(value, instance, map, depth + 1);
            return instance;
        }
    }
}
