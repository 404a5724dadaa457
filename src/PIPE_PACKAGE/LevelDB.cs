/*
 * Loads one mode's level list from a JSON text asset; each board size has its own entry point, and
 * all of them go through Load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PIPE_PACKAGE
{
    /// <summary>
    /// The levels of one mode, read from Resources.
    /// </summary>
    [Serializable]
    public class LevelDB
    {
        public List<LevelData> levelList = new List<LevelData>();

        public static LevelDB LoadDB5x5()
        {
            return Load("LevelDB5x5");
        }

        public static LevelDB LoadDB7x7()
        {
            return Load("LevelDB7x7");
        }

        public static LevelDB LoadDB9x9()
        {
            return Load("LevelDB9x9");
        }

        /// <summary>
        /// Parses the asset anew on each call, so GameManager and GameScene each hold their own
        /// LevelDB built from the same file.
        /// </summary>
        static LevelDB Load(string path)
        {
            return JsonUtility.FromJson<LevelDB>(Resources.Load<TextAsset>(path).text);
        }
    }
}
