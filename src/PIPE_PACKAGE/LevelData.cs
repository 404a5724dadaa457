using System;
using System.Collections.Generic;
using UnityEngine;

namespace PIPE_PACKAGE
{
    /// <summary>
    /// One level: its cells row by row (maxRows*maxCols of them) and its two ground sprites.
    /// </summary>
    [Serializable]
    public class LevelData
    {
        public List<ItemData> itemList = new List<ItemData>();
        public Sprite ground1, ground2;
        public int maxRows, maxCols;
    }
}
