// Stand-in for the Unity engine's GameObject: not the engine, only what the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField;
        Transform transformField;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            activeSelfField = active;
            Attach(new Transform());
            EngineHost.Register(this);
        }

        public Transform transform { get { return transformField; } }

        public bool activeSelf { get { return activeSelfField; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfField && (transformField.parent == null || transformField.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>Activation wakes and enables the behaviours that become active; deactivation stops their coroutines.</summary>
        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (!was && activeInHierarchy) EngineHost.Activated(this);
            else if (was && !activeInHierarchy) EngineHost.Deactivated(this);
        }

        /// <summary>Adding a RectTransform puts it in the place of the Transform, as Unity does.</summary>
        internal void Attach(Component component)
        {
            component.gameObjectField = this;
            if (component is Transform t)
            {
                if (transformField != null)
                {
                    t.CopyFrom(transformField);
                    components.Remove(transformField);
                }
                transformField = t;
                components.Insert(0, t);
                return;
            }
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            if (component is MonoBehaviour b && activeInHierarchy) EngineHost.Wake(b);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>The active object's own components first, then its active children's.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transformField.children) child.gameObject.Collect(found);
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Any tag string is accepted and an unknown one gives an empty array, whereas Unity
            // throws for a tag the project does not define.
            return EngineHost.Objects().Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
        }
    }
}
