/*
 * Drives a Unity menu by sliding one container, UIScreen, sideways between screens set side by
 * side at multiples of ScreenWidth: home, mode select, level select and, past them, the game view.
 * Each navigation method turns on the screens involved, sets UIScreen.FinalPosition and calls
 * MoveIn. It then starts a coroutine that waits UIScreen.DurationPos before updating
 * Utilsgame.ModeMenu and hiding the screens left out of view. HomeSelect reads Utilsgame.ModeMenu
 * to step one screen back, and the flag set by BackHome decides where leaving the game lands. The
 * class also opens store links, quits the app and shows banner, interstitial and push ads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EaseTools;
using UnityEngine.UI;
using PIPE_PACKAGE;

public class UIController : MonoBehaviour
{


    //screen
    [SerializeField]
    public EaseUI UIScreen;
    [SerializeField]
    public EaseUI HomeScreen;
    [SerializeField]
    public EaseUI ModeScreen;
    [SerializeField]
    public EaseUI LevelScreen;
    [SerializeField]
    public EaseUI UISetting;
    [SerializeField]
    public EaseUI GameScreen;

    //button
    public GameObject ButtonHomeScreen;
    public GameObject ButtonModeScreen;

    public GameObject GameFrame;
    public GameObject LevelManager;
    public GameObject pushAds;

    //setting
    public GameObject SettingOject;
    [Header("MODE SETTING PLAY")]
    //modeplay
    public GameObject modeDpad;
    public GameObject modeJoyTick;


    /// <summary>
    /// Spacing between adjacent screens. Awake overwrites this inspector value, and every slide
    /// target is a negative multiple of it.
    /// </summary>
    public float ScreenWidth = 720;
    public float MoveSpeed = 100.0f;

    public MenuManager menuManager;
    /// <summary>
    /// Set through BackHome and read only in the INGAME_SCREEN case of HomeSelect: true returns to
    /// the home screen, false to level select.
    /// </summary>
    private bool isBackHome=false;

    static System.Action bo;

    private void Awake()
    {
        // Twice the screen width, clamped to at least 1280. A 540-pixel-wide screen gives 1080,
        // which is raised to 1280, so ModeScreen sits at 1280 and LevelScreen at 2560.
        ScreenWidth = 2 * Screen.width;
        if (ScreenWidth < 1280)
        {
            ScreenWidth = 1280;
        }

      

        HomeScreen.transform.localPosition = Vector2.zero;
        // These offsets match the slide targets used below: -ScreenWidth brings up the mode
        // screen, -2 * ScreenWidth the level screen and -3 * ScreenWidth the game.
        ModeScreen.transform.localPosition = new Vector2(ScreenWidth, 0);
        LevelScreen.transform.localPosition = new Vector2(ScreenWidth * 2, 0);
    }
    private void Start()
    {
        // The banner is skipped when no AdsManager instance exists yet.
        if (AdsManager.InstanceAdmod != null)
        {
            AdsManager.InstanceAdmod.showBanner();
        }
        ///mode setting play
        if(modeDpad != null)
        {
            Utilsgame.InitModeSetting();
            if (Utilsgame.settingModePlay == Utilsgame.SettingModePlay.MODEPLAY_MOVE)
            {
                modeDpad.SetActive(true);
                modeJoyTick.SetActive(false);
            }
            else if (Utilsgame.settingModePlay == Utilsgame.SettingModePlay.MODEPLAY_TIMER)
            {
                modeDpad.SetActive(false);
                modeJoyTick.SetActive(true);
            }
        }
    }
    void Update()
    {
        // Copied every frame, so StartPosition always equals where UIScreen currently sits when
        // the next MoveIn is called.
        UIScreen.StartPosition = UIScreen.transform.localPosition;
    }

    public void BackHome(bool bh)
    {
        isBackHome = bh;
        // Only reactivates the menu container; no slide starts until HomeSelect runs.
        UIScreen.gameObject.SetActive(true);
    }

    public void ChangMode()
    {
        Debug.Log("MODE: " + Utilsgame.ModeMenu);
        // Does nothing unless a game is in progress. From there it slides to the mode screen, and
        // ModeMenu changes only once the slide time has passed.
        if (Utilsgame.ModeMenu == MenuMode.INGAME_SCREEN)
        {
            ButtonModeScreen.SetActive(true);
            GameManager.instance.MenuLevel();

            GameScreen.gameObject.SetActive(false);
            UIScreen.FinalPosition = new Vector2(-ScreenWidth, 0);
            UIScreen.MoveIn();
            StartCoroutine(ChangeScreen(MenuMode.SELECT_MODE_SCREEN));
        }
    }
    public void HomeSelect()
    {

        // Acts as a back button: each case moves one screen left of the current one. Because
        // ChangeScreen updates ModeMenu only after the wait, a second call during a slide reads
        // the old mode and repeats the same step.
        switch (Utilsgame.ModeMenu)
        {
            case MenuMode.HOME_SCREEN:
                {
                    // No slide or coroutine runs here, so all three screens stay active.
                    HomeScreen.gameObject.SetActive(true);
                    ModeScreen.gameObject.SetActive(true);
                    LevelScreen.gameObject.SetActive(true);
                    break;
                }

            case MenuMode.SELECT_MODE_SCREEN:
                {
                    // The home button is shown at once here, while the INGAME_SCREEN path waits
                    // for ActiveButtonAfterTime.
                    ButtonHomeScreen.SetActive(true);
                    ButtonModeScreen.SetActive(false);

                    HomeScreen.gameObject.SetActive(true);
                    ModeScreen.gameObject.SetActive(true);
                    LevelScreen.gameObject.SetActive(true);
                    UIScreen.FinalPosition = Vector2.zero;
                    UIScreen.MoveIn();
                    StartCoroutine(ChangeScreen(MenuMode.HOME_SCREEN));
                    break;
                }
            case MenuMode.SELECT_LEVEL_SCREEN:
                {
                    HomeScreen.gameObject.SetActive(true);
                    ModeScreen.gameObject.SetActive(true);
                    LevelScreen.gameObject.SetActive(true);
                    UIScreen.FinalPosition = new Vector2(-ScreenWidth, 0);
                    UIScreen.MoveIn();
                    StartCoroutine(ChangeScreen(MenuMode.SELECT_MODE_SCREEN));
                    break;
                }
            case MenuMode.INGAME_SCREEN:
                {
                    if (isBackHome)
                    {
                        Debug.Log("BACKHOME");
                        UIScreen.gameObject.SetActive(true);

                        HomeScreen.gameObject.SetActive(true);
                        ModeScreen.gameObject.SetActive(true);
                        LevelScreen.gameObject.SetActive(true);

                        GameManager.instance.MenuLevel();
                        GameScreen.gameObject.SetActive(false);

                        GameFrame.SetActive(false);
                        UIScreen.FinalPosition = Vector2.zero;
                        UIScreen.MoveIn();
                        StartCoroutine(ChangeScreen(MenuMode.HOME_SCREEN));
                        // Waits the same DurationPos as ChangeScreen, then restores the buttons
                        // and sets ModeMenu to HOME_SCREEN again.
                        StartCoroutine(ActiveButtonAfterTime());
                       
                    }
                    else
                    {
                        // Clears the level objects instead of calling MenuLevel, then slides back
                        // to level select.
                        GameManager.instance.ClearLevelObject();
                        GameScreen.gameObject.SetActive(false);
                        GameFrame.SetActive(false);
                        ButtonModeScreen.SetActive(true);
                        UIScreen.gameObject.SetActive(true);
                        HomeScreen.gameObject.SetActive(true);
                        ModeScreen.gameObject.SetActive(true);
                        LevelScreen.gameObject.SetActive(true);
                        UIScreen.FinalPosition = new Vector2(-ScreenWidth * 2, 0);
                        UIScreen.MoveIn();
                        StartCoroutine(ChangeScreen(MenuMode.SELECT_LEVEL_SCREEN));
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// All three screens are left active while UIScreen slides so neighbouring screens show during
    /// the move. After DurationPos the two screens not matching the new mode are turned off.
    /// </summary>
    IEnumerator ChangeScreen(MenuMode mode)
    {
        yield return new WaitForSeconds(UIScreen.DurationPos);
        Utilsgame.ModeMenu = mode;
        if (Utilsgame.ModeMenu == MenuMode.SELECT_MODE_SCREEN)
        {
            HomeScreen.gameObject.SetActive(false);
            LevelScreen.gameObject.SetActive(false);
        }
        else if (Utilsgame.ModeMenu == MenuMode.HOME_SCREEN)
        {
            LevelScreen.gameObject.SetActive(false);
            ModeScreen.gameObject.SetActive(false);
        }
        else if (Utilsgame.ModeMenu == MenuMode.SELECT_LEVEL_SCREEN)
        {
            HomeScreen.gameObject.SetActive(false);
            ModeScreen.gameObject.SetActive(false);
        }
    }
    IEnumerator ActiveButtonAfterTime()
    {
        yield return new WaitForSeconds(UIScreen.DurationPos);
        ButtonHomeScreen.SetActive(true);
        ButtonModeScreen.SetActive(false);
        Utilsgame.ModeMenu = MenuMode.HOME_SCREEN;
    }

    public void ModeSelect()
    {
        GameScreen.gameObject.SetActive(false);
        ButtonHomeScreen.SetActive(false);
        ButtonModeScreen.SetActive(true);

        HomeScreen.gameObject.SetActive(true);
        ModeScreen.gameObject.SetActive(true);
        LevelScreen.gameObject.SetActive(true);
        // ModeMenu is set at once here and again by ChangeScreen when the slide ends.
        Utilsgame.ModeMenu = MenuMode.SELECT_MODE_SCREEN;

        UIScreen.FinalPosition = new Vector2(-ScreenWidth, 0);
        UIScreen.MoveIn();
        StartCoroutine(ChangeScreen(MenuMode.SELECT_MODE_SCREEN));
    }

    public void LevelSelect(int mode)
    {
        GameScreen.gameObject.SetActive(false);
        HomeScreen.gameObject.SetActive(true);
        ModeScreen.gameObject.SetActive(true);
        LevelScreen.gameObject.SetActive(true);

        ButtonHomeScreen.SetActive(false);
        ButtonModeScreen.SetActive(true);
        // 0, 1 and 2 choose 5x5, 7x7 and 9x9 grids; any other value keeps the previous
        // Utilsgame.ModeGame.
        switch (mode)
        {
            case 0:
                {
                    Utilsgame.ModeGame = Utilsgame.GameMode.MODE_5X5;
                    break;
                }
            case 1:
                {
                    Utilsgame.ModeGame = Utilsgame.GameMode.MODE_7X7;
                    break;
                }
            case 2:
                {
                    Utilsgame.ModeGame = Utilsgame.GameMode.MODE_9X9;
                    break;
                }
        }
        Utilsgame.ModeMenu = MenuMode.SELECT_LEVEL_SCREEN;
        UIScreen.FinalPosition = new Vector2(-2 * ScreenWidth, 0);
        UIScreen.MoveIn();
        if (menuManager != null)
        {
            // Called after ModeGame is assigned, so Utilsgame already holds this call's grid size.
            menuManager.SelectedLevel();
        }
        StartCoroutine(ChangeScreen(MenuMode.SELECT_LEVEL_SCREEN));
    }
    public void GameSelect()
    {
        // Unlike HomeSelect's targets, INGAME_SCREEN is set before the slide, and both navigation
        // buttons are hidden during play.
        Utilsgame.ModeMenu = MenuMode.INGAME_SCREEN;
        ButtonHomeScreen.SetActive(false);
        ButtonModeScreen.SetActive(false);
        UIScreen.FinalPosition = new Vector2(-3 * ScreenWidth, 0);
        UIScreen.MoveIn();
        StartCoroutine(ActiveGame());
    }
    IEnumerator ActiveGame()
    {
        // The game screen appears, rotating and scaling in, only after UIScreen has had
        // DurationPos to slide to -3 * ScreenWidth.
        yield return new WaitForSeconds(UIScreen.DurationPos);
        GameScreen.gameObject.SetActive(true);
        GameScreen.RotateIn();
        GameScreen.ScaleIn();
    }


    public void showMoreGame()
    {
        Application.OpenURL(Utilsgame.GetLinkMoreGame());
    }
  
    public void showRateGame()
    {
        Application.OpenURL(Utilsgame.GetLinkGame());
    }
    public void QuitGame()
    {
        Application.Quit();
    }
    public void ShowAdsOpenGame()
    {
        // With no pending push, the open-game interstitial is shown only while isShowAdsOpenGame
        // is true, and its callback sets that flag to false.
        if (!PushAdsManager.InstancePush.gamePush.isShowPush)
        {
            if (AdsManager.InstanceAdmod.isShowAdsOpenGame())
            {
                AdsManager.InstanceAdmod.ShowIntertitalOnPush(() => AdsManager.InstanceAdmod.setShowAdsOpenGame(false));
            }
        }
        else
        {
            ///true  = open game
            ///false = exit game
            if (PushAdsManager.InstancePush.gamePush.isOpenGameOrExit)
            {
                // Clearing isShowPush means the next call takes the interstitial branch; when
                // isOpenGameOrExit is false nothing happens.
                pushAds.SetActive(true);
                PushAdsManager.InstancePush.gamePush.isShowPush = false;
            }
        }
    }
    public void showAdsWhenback()
    {
        AdsManager.InstanceAdmod.showIntertital(true);
    }


    public void Setting()
    {
        SoundManager.instance.Play(SoundManager.instance.buttonClick);

        SettingOject.SetActive(true);
        // Zero start scale makes the settings panel grow from nothing each time it opens.
        UISetting.StartScale = new Vector2(0, 0);
        UISetting.ScaleIn();
    }
    public void CloseSetting()
    {
        SoundManager.instance.Play(SoundManager.instance.buttonClick);

        UISetting.ScaleOut();
        // The panel stays active for 0.5 seconds after ScaleOut begins, then EndTimer hides it.
        StartCoroutine(EndTimer(SettingOject,0.5f));
    }

    /// <summary>
    /// Deactivates the given object after the given number of seconds.
    /// </summary>
    IEnumerator EndTimer(GameObject Uobject,float timer)
    {
        yield return new WaitForSeconds(timer);
        Uobject.SetActive(false);
    }
}
