/*
 * Drives the level-selection menu. Awake publishes this component as a shared static instance, and
 * Start begins background music. SelectMode switches the current grid mode only when that mode is
 * unlocked, then moves the menu to the level-select screen. MainMenu destroys the active objects
 * tagged "level" and shows the main menu again. GetLevelCount counts the levels in the database
 * that matches the current mode.
 */
using UnityEngine;
using EaseTools;
using System;
namespace PIPE_PACKAGE
{
    public class LevelManager : MonoBehaviour {
        public GameObject levelPrefab;
        public GameObject mainMenu;
        public GameObject LevelMain;
    	/// <summary>
    	/// Set in Awake, so other scripts should read it from Start onward.
    	/// </summary>
    	public static LevelManager instance;
        void Awake()
        {
            instance = this;
        }
        void OnEnable() {
        }
        void Start()
        {
            // Plays the first entry of the music list; this relies on MusicManager.instance having
            // been assigned in its own Awake.
            MusicManager.instance.Play(MusicManager.instance.musicList[0]);
        }
        int GetLevelCount()
        {
            var levelDb = new LevelDB();
            // The default case keeps the LevelDB built above, so an unmatched mode counts that
            // object's levelList instead.
            switch (Utilsgame.ModeGame)
            {
                case Utilsgame.GameMode.MODE_5X5:
                    levelDb = LevelDB.LoadDB5x5();
                    break;
                case Utilsgame.GameMode.MODE_7X7:
                    levelDb = LevelDB.LoadDB7x7();
                    break;
                case Utilsgame.GameMode.MODE_9X9:
                    levelDb = LevelDB.LoadDB9x9();
                    break;
                default:
                    break;
            }
            return levelDb.levelList.Count;
        }
        public void MainMenu(int page)
        {
            SoundManager.instance.Play(SoundManager.instance.buttonClick);
            // Clears spawned level buttons so they do not linger behind the main menu.
            GameObject[] levelButtons = GameObject.FindGameObjectsWithTag("level");
            for (int i = 0; i < levelButtons.Length; i++)
            {
                Destroy(levelButtons[i]);
            }
            mainMenu.SetActive (true);
            mainMenu.GetComponent<EaseUI> ().MoveIn ();
			LevelMain.SetActive (true);
        }
        void OnLevelClicked(object sender, EventArgs e)
        {
            Level level = sender as Level;
            if (level.isLocked)
            {
                return;
            }
        }

        public void SelectMode(int mode)
        {
            // Stays false for a locked mode or a value outside 0–2; for example, mode 1 with 7x7
            // locked leaves both the mode and the screen unchanged.
            bool done = false;
            switch (mode) {
                case 0:
                    {
                        if (Utilsgame.isModeUnlock(Utilsgame.GameMode.MODE_5X5))
                        {
                            Utilsgame.ModeGame = Utilsgame.GameMode.MODE_5X5;
                            done = true;
                        }
                    }
                    break;
                case 1:
                    {
                        if (Utilsgame.isModeUnlock(Utilsgame.GameMode.MODE_7X7)) {
                            Utilsgame.ModeGame = Utilsgame.GameMode.MODE_7X7;
                            done = true;
                        }
                    }
                    break;
                case 2:
                    {
                        if (Utilsgame.isModeUnlock(Utilsgame.GameMode.MODE_9X9)) {
    						Utilsgame.ModeGame = Utilsgame.GameMode.MODE_9X9;
                            done = true;
                        }
					}
					break;
             
            }
            if(done) Utilsgame.ModeMenu = MenuMode.SELECT_LEVEL_SCREEN;
        }
    }

}
