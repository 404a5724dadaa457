using System.Collections.Generic;
using UnityEngine;

namespace PIPE_PACKAGE
{
    /// <summary>
    /// One cell of a board and the piece on it.
    /// </summary>
    public class Tile : MonoBehaviour
    {
        public int row;
        public int col;
        public Item item;
        public List<Item> childItems = new List<Item>();
    }
}
