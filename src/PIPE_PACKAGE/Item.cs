using System.Collections.Generic;
using UnityEngine;

namespace PIPE_PACKAGE
{
    /// <summary>
    /// A piece on a board. The checked flags mark the sides that the power reaches (lit).
    /// </summary>
    public class Item : MonoBehaviour
    {
        public int ID;
        public bool isKeyItem;
        public bool specItem;
        public List<Item> lstChild = new List<Item>();
        public bool isTopChecked, isRightChecked, isLeftChecked, isBottomChecked;
        public Rotation rotation;
        public Tile tile;

        /// <summary>
        /// Keeps the turn and turns the transform a quarter clockwise a step.
        /// </summary>
        public void SetRotation(Rotation rotation)
        {
            this.rotation = rotation;
            transform.localRotation = Quaternion.Euler(0, 0, -90 * (int)rotation);
        }

        public void SetTile(Tile tile)
        {
            this.tile = tile;
        }

        public void resetCheckedInfo()
        {
            isTopChecked = false;
            isRightChecked = false;
            isLeftChecked = false;
            isBottomChecked = false;
        }
    }
}
