// Stand-in for the Unity engine's Camera, Sprite, SpriteRenderer, BoxCollider2D, Texture2D and Animator:
// not the engine, and no renderer: they keep what the game's scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class Texture2D : Object
    {
        public int width { get; private set; }

        public int height { get; private set; }

        public Texture2D(int width, int height) { Reinitialize(width, height); }

        public bool Reinitialize(int width, int height)
        {
            this.width = width;
            this.height = height;
            return true;
        }
    }

    /// <summary>Blank placeholders are sprites with a name and no art.</summary>
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture };
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    /// <summary>Keeps the parameters that are set; no animation plays.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
    }
}
