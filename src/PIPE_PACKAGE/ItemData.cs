using System;

namespace PIPE_PACKAGE
{
    /// <summary>
    /// One cell of a level: the piece's ID (below 0 an empty cell) and its turn on the solved board.
    /// </summary>
    [Serializable]
    public class ItemData
    {
        public int ID;
        public Rotation rotation;
    }
}
