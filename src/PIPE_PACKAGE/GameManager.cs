using UnityEngine;

namespace PIPE_PACKAGE
{
    /// <summary>
    /// Starts a level on the play board, shows its hint and brings the menu back.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;
        /// <summary>
        /// The hint's frame, the same object as TileManagerHint.GameFrame.
        /// </summary>
        public GameObject GameFrame;

        int currentLevel;
        LevelDB levelDB;
        LevelData levelData;

        void Awake()
        {
            instance = this;
        }

        public void InitLevel(int level, Utilsgame.GameMode mode)
        {
            switch (mode)
            {
                case Utilsgame.GameMode.MODE_5X5:
                    levelDB = LevelDB.LoadDB5x5();
                    break;
                case Utilsgame.GameMode.MODE_7X7:
                    levelDB = LevelDB.LoadDB7x7();
                    break;
                default:
                    levelDB = LevelDB.LoadDB9x9();
                    break;
            }
            currentLevel = level;
            levelData = levelDB.levelList[level - 1];
            TileManager.instance.Init(levelData);
            // Registers the level, so its three hints count from here.
            Utilsgame.isCheckHint(level);
        }

        /// <summary>
        /// The in-game hint button: shows the solved board while the level has hints left.
        /// </summary>
        public void ShowHint()
        {
            if (Utilsgame.UseHint(currentLevel))
            {
                GameFrame.SetActive(true);
                TileManagerHint.instance.Init(currentLevel, levelDB, levelData);
            }
        }

        public void ClearLevelObject()
        {
            TileManager.instance.ClearTileObject();
            // The hint board has no tiles array before its first hint.
            if (TileManagerHint.instance.tilesArray != null)
            {
                TileManagerHint.instance.ClearTileObject();
            }
        }

        /// <summary>
        /// Clears the boards and brings the menu's panels back.
        /// </summary>
        public void MenuLevel()
        {
            ClearLevelObject();
            GameFrame.SetActive(false);
            UIController uiController = FindObjectOfType<UIController>();
            uiController.UIScreen.gameObject.SetActive(true);
            uiController.HomeScreen.gameObject.SetActive(true);
            uiController.ModeScreen.gameObject.SetActive(true);
            uiController.LevelScreen.gameObject.SetActive(true);
        }
    }
}
