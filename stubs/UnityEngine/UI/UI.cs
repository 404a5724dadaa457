// Stand-in for the Unity engine's UI components: not the engine, and no renderer: they keep what the game's scripts set.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
        public int fontSize = 14;
    }

    /// <summary>The value stays clamped into minValue..maxValue.</summary>
    public class Slider : MonoBehaviour
    {
        float min, max = 1, current;

        public float minValue { get { return min; } set { min = value; this.value = current; } }

        public float maxValue { get { return max; } set { max = value; this.value = current; } }

        public float value { get { return current; } set { current = value < min ? min : value > max ? max : value; } }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }
}
