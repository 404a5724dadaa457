// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour: not the engine, only what the game's scripts call.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectField;

        public GameObject gameObject { get { return gameObjectField; } }

        public Transform transform { get { return gameObjectField.transform; } }

        /// <summary>A component's name is its object's name.</summary>
        public override string name { get { return gameObjectField.name; } set { gameObjectField.name = value; } }

        public string tag { get { return gameObjectField.tag; } set { gameObjectField.tag = value; } }

        public T GetComponent<T>() { return gameObjectField.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>() { return gameObjectField.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
    }

    /// <summary>
    /// The engine calls Awake, OnEnable, Start and Update by name (see EngineHost).
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }
    }
}
