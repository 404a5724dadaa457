// Stand-in for the Unity engine's UnityEngine.Object: not the engine, only what the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the scene holds. A destroyed object tests false and equal to null, as in Unity.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return name; }

        /// <summary>Destroys the object at the end of the current frame.</summary>
        public static void Destroy(Object obj) { EngineHost.DestroyLater(obj); }

        public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in EngineHost.Objects())
            {
                if (!go.activeInHierarchy) continue;
                T found = go.GetComponent<T>();
                if (found) return found;
            }
            return null;
        }

        /// <summary>Clones a GameObject, its components' fields and its children, placed at position.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, null, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.SetActive(source.activeSelf);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, false);
            map[source] = clone;
            map[source.transform] = clone.transform;
            if (parent != null) clone.transform.SetParent(parent, false);
            clone.tag = source.tag;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localScale = source.transform.localScale;
            clone.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)System.Activator.CreateInstance(c.GetType());
                clone.Attach(copy);
                map[c] = copy;
            }
            for (int i = 0; i < source.transform.childCount; i++)
            {
                GameObject child = source.transform.GetChild(i).gameObject;
                CloneTree(child, clone.transform, map);
            }
            if (parent != null) clone.activeSelfField = source.activeSelf;
            return clone;
        }

        /// <summary>Copies the fields the game's own classes declare; references inside the clone are remapped.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (System.Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                // Every declared field is copied, private ones included, while Unity copies only
                // serialized fields. Unity also deep-copies serializable plain class values, which
                // here stay shared with the original.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is System.Array array)
            {
                var copy = (System.Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)System.Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
