/*
 * Holds the game's global state and its saved progress. Static fields keep the current grid mode,
 * play setting, menu screen, level and hint count, while the methods read and write PlayerPrefs
 * keys built from a tag, the mode name and often the level. The per-level keys for stars, best
 * moves and best time use the static ModeGame, so ModeGame must be set to the right mode before
 * they are read or written. It also formats timers and returns store links and fixed store text.
 */
using UnityEngine;
using System.Collections;

namespace PIPE_PACKAGE
{
    public class Utilsgame
    {

        public enum GameMode
        {
            MODE_5X5,
            MODE_7X7,
            MODE_9X9
        }

        public enum SettingModePlay
        {
            MODEPLAY_MOVE,
            MODEPLAY_TIMER
        }

        public const string TAG_MODE_UNLOCK = "mode.lorroren.unlock_";
        public const string TAG_LEVEL_UNLOCK = "mode.lorroren.unlock_level_";
        public const string TAG_LEVEL_STAR = "mode.lorroren.star_";
        public const string TAG_MOVE_BEST = "mode.lorroren.best_";
        public const string TAG_TIME_BEST = "mode.lorroren.timerbest_";
        public const string TAG_HINT_MODE = "mode.lorroren.hint_mode_";
        
        public const string TAG_SETTING_MODE_PLAY = "mode.lorroren.setting_mode_chang";

        /// <summary>
        /// Current grid mode; it also selects the key set used for stars and best scores.
        /// </summary>
        public static GameMode ModeGame = GameMode.MODE_5X5;
        public static SettingModePlay settingModePlay = SettingModePlay.MODEPLAY_MOVE;
        public static MenuMode ModeMenu = MenuMode.HOME_SCREEN;

        //Max of each game mode
        private static int mode5x5_max = 150;
        private static int mode7x7_max = 150;
        private static int mode9x9_max = 150;

        /// <summary>
        /// Level being played, set when a level button starts a game.
        /// </summary>
        public static int LevelGame = 1;

        /// <summary>
        /// Levels whose hints have been registered in this session; this list lives only in memory
        /// and is never saved.
        /// </summary>
        public static ArrayList hintGame = new ArrayList();
        public static int hintNumber = 3;

        /// <summary>
        /// Loads the saved play setting into settingModePlay; call this before reading that field.
        /// </summary>
        public static void InitModeSetting()
        {
            settingModePlay = GetModeSettingPlay();
        }

        public static void setModeSettingPlay(SettingModePlay modePlay)
        {
            // Saved as 1 for moves and 2 for timer; any other value leaves the stored setting
            // unchanged but still calls Save.
            if (modePlay == SettingModePlay.MODEPLAY_MOVE)
            {
                PlayerPrefs.SetInt(TAG_SETTING_MODE_PLAY, 1);
            }
            else if (modePlay == SettingModePlay.MODEPLAY_TIMER)
            {
                PlayerPrefs.SetInt(TAG_SETTING_MODE_PLAY, 2);
            }

            PlayerPrefs.Save();
        }

        public static SettingModePlay GetModeSettingPlay()
        {
            // An unset key defaults to 1, and any stored value other than 1 or 2 also falls back
            // to moves.
            int modePlay = PlayerPrefs.GetInt(TAG_SETTING_MODE_PLAY, 1);
            if (modePlay == 1)
            {
                return SettingModePlay.MODEPLAY_MOVE;
            }
            else if (modePlay == 2)
            {
                return SettingModePlay.MODEPLAY_TIMER;
            }

            return SettingModePlay.MODEPLAY_MOVE;
        }


        /// <summary>
        /// Runs only while 5x5 is still locked: it unlocks that mode, marks its first level as
        /// unlocked and stores 0 stars for level 1 under the current ModeGame.
        /// </summary>
        public static void InitMode()
        {
            if (!isModeUnlock(GameMode.MODE_5X5))
            {
                SetModeUnlocked(GameMode.MODE_5X5);
                setLevelUnlocked(GameMode.MODE_5X5, 1);
                setLevelStar(1, 0);
            }
        }

        public static void SetModeUnlocked(GameMode mode)
        {
            PlayerPrefs.SetInt(TAG_MODE_UNLOCK + "_" + mode.ToString(), 1);
            PlayerPrefs.Save();
        }

        public static bool isModeUnlock(GameMode mode)
        {
            // A missing key reads as 0, so a mode counts as locked until SetModeUnlocked has
            // written 1.
            int isUnlock = PlayerPrefs.GetInt(TAG_MODE_UNLOCK + "_" + mode.ToString());

            if (isUnlock == 1)
            {
                return true;
            }

            return false;
        }

        public static void setBestMove(int level, int move)
        {
            int m = getBestMove(level);
            // Lower is better: a new count is saved only if it is at or below the stored one. An
            // unsaved level compares against the default 35, so a first result of 40 moves is not
            // saved.
            if (move <= m)
            {
                PlayerPrefs.SetInt(TAG_MOVE_BEST + "_" + ModeGame.ToString() + "_" + level + "_best", move);
                PlayerPrefs.Save();
            }
        }

        public static int getBestMove(int level)
        {
            int m = PlayerPrefs.GetInt(TAG_MOVE_BEST + "_" + ModeGame.ToString() + "_" + level + "_best",35);
            return m;
        }

        public static void setBestTimer(int level, int timer)
        {
            // Same rule as best moves, counted in seconds and with a default of 35.
            int m = getBestTimer(level);
            if (timer <= m)
            {
                PlayerPrefs.SetInt(TAG_TIME_BEST + "_" + ModeGame.ToString() + "_" + level + "_best", timer);
                PlayerPrefs.Save();
            }
        }

        public static int getBestTimer(int level)
        {
            int m = PlayerPrefs.GetInt(TAG_TIME_BEST + "_" + ModeGame.ToString() + "_" + level + "_best", 35);
            return m;
        }

        public static void setLevelUnlocked(GameMode mode, int level)
        {
            PlayerPrefs.SetInt(TAG_LEVEL_UNLOCK + "_" + mode.ToString(), level);
            PlayerPrefs.Save();
        }

        public static int getLevelUnlocked(GameMode mode)
        {
            // Returns 0 for a mode with nothing saved, which makes every level of that mode show
            // as locked.
            int level = PlayerPrefs.GetInt(TAG_LEVEL_UNLOCK + "_" + mode.ToString());
            return level;
        }

        public static void setLevelStar(int level, int star)
        {
            PlayerPrefs.SetInt(TAG_LEVEL_STAR + "_" + ModeGame.ToString() + "_lv_" + level, star);
            PlayerPrefs.Save();
        }

        public static int getLevelStar(int level)
        {
            // Reads under the current ModeGame rather than a passed mode; unset levels have 0
            // stars.
            int s = PlayerPrefs.GetInt(TAG_LEVEL_STAR + "_" + ModeGame.ToString() + "_lv_" + level);
            return s;
        }


        public static int getMaxMode(GameMode mode)
        {
            // Any mode other than 5x5 or 7x7 takes the 9x9 maximum.
            int maxLevel = 0;
            if (mode == GameMode.MODE_5X5)
            {
                maxLevel = mode5x5_max;
            }
            else if (mode == GameMode.MODE_7X7)
            {
                maxLevel = mode7x7_max;
            }
            else
            {
                maxLevel = mode9x9_max;
            }

            return maxLevel;
        }

        //Check Hint
        public static bool UseHint(int level)
        {
            // The first call for a level only registers it and refills hintNumber to 3, returning
            // false; later calls spend one hint each until the count reaches 0.
            if (isCheckHint(level))
            {
                if (hintNumber <= 0)
                {
                    return false;
                }
                else
                {
                    hintNumber--;
                    return true;
                }
            }

            return false;
        }

        public static void ResetHintGame()
        {
            hintNumber = 3;
        }

        public static bool isCheckHint(int level)
        {
            int timesSeen = 0;
            // Counts how often the level is listed; a level is added at most once, so the count is
            // 0 or 1.
            foreach (int lv in hintGame)
            {
                if (lv == level)
                {
                    timesSeen++;
                }
            }

            if (timesSeen == 0)
            {
                hintGame.Add(level);
                hintNumber = 3;
                return false;
            }

            return true;
        }

        public static string FormatTimer(int totalSeconds)
        {
            string timerText = "00:00";
            // e.g. 125 seconds gives 5 secs and 2 mins, so "02:05"; single-digit seconds get a
            // leading zero.
            int secs = totalSeconds % 60;
            int mins = totalSeconds / 60;
            if (secs >= 10)
            {
                timerText = "0"+mins+":"+secs;
            }
            else
            {
                timerText = "0" + mins + ":0" + secs;
            }

            return timerText;
        }

        public static int ID = 11;

        public static string GetLinkGame()
        {
            // Builds the app's store link from Application.identifier; every platform other than
            // iPhone gets the Android store form.
            if (Application.platform == RuntimePlatform.Android)
            {
                return "https://play.google.com/store/apps/details?id=" + Application.identifier;
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return "itms-apps://itunes.apple.com/app/id" + Application.identifier;
            }

            return "https://play.google.com/store/apps/details?id=" + Application.identifier;
        }

        public static string GetLinkMoreGame()
        {
            // Any platform other than Android gets the iOS store form.
            if (Application.platform == RuntimePlatform.Android)
            {
                return "https://play.google.com/store/apps/developer?id=Example%20Dev%20Team";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return "itms-apps://itunes.apple.com/us/developer/apple/id0000000000?mt=12";
            }
            return "itms-apps://itunes.apple.com/us/developer/apple/id0000000000?mt=12";
        }

        public static string GetLinkAvatar()
        {
            return "https://images.example/app_icon.png";
        }

        public static string GetTitle()
        {
            string title = "Power line Connect is free, simple (yet challenging and addicting) puzzle game.";
            return title;
        }

        public static string GetDes()
        {
            string des = "Your goal is to connect every flashlight on board to power battery. Follow power line with your finger, start from power battery, rotate line and let electricity flow to all flashlight.";
            return des;
        }
    }
}
