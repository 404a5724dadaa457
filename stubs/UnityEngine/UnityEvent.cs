// Stand-in for the Unity engine's UnityEvent, which a button's listeners hang on.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) { listeners.Add(call); }

        /// <summary>Runs the listeners in the order they were added.</summary>
        public void Invoke()
        {
            foreach (Action call in listeners.ToArray()) call();
        }
    }
}
