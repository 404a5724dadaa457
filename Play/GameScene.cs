/*
 * Builds the game's whole scene in code with every root created inactive, wires the managers,
 * screens, button listeners and level grids to one another, then activates the roots so their
 * components wake already connected. Load sets the application and screen values, opens a new
 * scene and runs this construction once. Program then passes each typed line to Execute, which
 * presses a button, sends a key or only waits, and afterwards runs the engine for some seconds.
 * Describe renders the state as text: the menu mode, the active Canvas tree with its labels,
 * images, sliders and buttons, and any board that holds tiles.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using EaseTools;
using PIPE_PACKAGE;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: the game's one scene built in code, as the scene file would hold it (objects, components,
/// inspector fields, buttons' listeners, blank placeholder sprites and sounds), the typed commands, and what
/// the screen shows.
/// </summary>
public class GameScene
{
    public GameObject Canvas;

    /// <summary>Starts the engine's stand-in on an empty scene and builds the game's scene in it.</summary>
    public static GameScene Load()
    {
        Application.platform = RuntimePlatform.Android;
        Application.identifier = "com.example.pipegame";
        // Cleared here so that Execute reports the program should go on until something in a run
        // sets it again.
        Application.quitRequested = false;
        // Width below height, so PushAdsManager.isHorizontal reads false.
        Screen.width = 720;
        Screen.height = 1280;
        EngineHost.NewScene();
        return new GameScene();
    }

    /// <summary>
    /// Every field set here must be in place before the final loop activates the roots, because
    /// each manager takes its static instance when it wakes and TileManager loads the piece
    /// database then.
    /// </summary>
    GameScene()
    {
        // The roots are built inactive and woken once wired, as a scene load does.
        GameObject sound = Node("Sound", null, false);
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>().buttonClick = new AudioClip { name = "button_click" };
        GameObject music = Node("Music", null, false);
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>().musicList = new[] { new AudioClip { name = "background_music" } };
        GameObject ads = Node("AdsManager", null, false);
        ads.AddComponent<AdsManager>();
        GameObject push = Node("PushAdsManager", null, false);
        push.AddComponent<PushAdsManager>();
        GameObject cameraObject = Node("Main Camera", null, false);
        Camera camera = cameraObject.AddComponent<Camera>();
        // The same camera is handed to TileManagerHint as gameCamera further down.
        camera.orthographicSize = 10f;

        Canvas = Node("Canvas", null, false);
        UIController ui = Canvas.AddComponent<UIController>();
        GameObject gameManagerObject = Node("GameManager", null, false);
        GameManager gameManager = gameManagerObject.AddComponent<GameManager>();
        // The Board is active but sits under the inactive GameManager root, so its TileManager
        // wakes together with GameManager.
        Node("Board", gameManagerObject.transform, true).AddComponent<TileManager>();
        GameObject hintBoard = Node("HintBoard", null, false);
        TileManagerHint hint = hintBoard.AddComponent<TileManagerHint>();

        // UIScreen holds the Home, Mode and Level panels, and only Home starts active;
        // GameManager.MenuLevel later turns all four back on.
        ui.UIScreen = Panel("UIScreen", Canvas.transform, true);
        ui.HomeScreen = Panel("HomeScreen", ui.UIScreen.transform, true);
        ui.ModeScreen = Panel("ModeScreen", ui.UIScreen.transform, false);
        ui.LevelScreen = Panel("LevelScreen", ui.UIScreen.transform, false);
        ui.ButtonHomeScreen = Node("ButtonHomeScreen", Canvas.transform, true);
        ui.ButtonModeScreen = Node("ButtonModeScreen", Canvas.transform, false);
        ui.GameScreen = Panel("GameScreen", Canvas.transform, false);
        ui.UISetting = Panel("Setting", Canvas.transform, false);
        // SettingOject is the setting panel's own object, so menuMain.menuSetting and the parent
        // of modeDpad and modeJoyTick are that panel.
        ui.SettingOject = ui.UISetting.gameObject;
        GameObject exitDialog = Node("ExitDialog", Canvas.transform, false);
        exitDialog.AddComponent<Animator>();
        ui.pushAds = Node("PushAds", Canvas.transform, false);
        ui.GameFrame = Node("GameFrame", Canvas.transform, false);
        // The LevelManager field, the tag below and the LevelManager component all point at the
        // mode panel.
        ui.LevelManager = ui.ModeScreen.gameObject;

        MenuMain menuMain = ui.HomeScreen.gameObject.AddComponent<MenuMain>();
        menuMain.levelManager = ui.ModeScreen.gameObject;
        menuMain.menuSetting = ui.SettingOject;
        menuMain.animatorMenu = exitDialog;
        menuMain.gameManager = gameManagerObject;
        menuMain.ExitDialog = exitDialog;
        menuMain.pushAds = ui.pushAds;
        // Listeners run in the order given: ModeSelect first, then ShowAdsOpenGame.
        Button("Play", ui.HomeScreen.transform, ui.ModeSelect, ui.ShowAdsOpenGame);
        Button("Exit", ui.HomeScreen.transform, menuMain.showExitDialog);

        ui.ModeScreen.gameObject.AddComponent<LevelManager>();
        ui.ModeScreen.tag = "LevelManager";
        string[] sizes = { "5x5", "7x7", "9x9" };
        for (int i = 0; i < 3; i++)
        {
            // A fresh copy on each pass, because the lambda captures the variable; capturing i
            // would leave all three buttons calling LevelSelect(3) once the loop ends.
            int mode = i;
            GameObject modeObject = Button("Mode" + sizes[i], ui.ModeScreen.transform, () => ui.LevelSelect(mode)).gameObject;
            ModeManager modeManager = modeObject.AddComponent<ModeManager>();
            // One index picks both the label in sizes and the GameMode value, so Mode7x7 gets
            // (GameMode)1.
            modeManager.mode = (Utilsgame.GameMode)i;
            modeManager.Slider = Node("Slider", modeObject.transform, true).AddComponent<Slider>();
            modeManager.numberLevel = Node("Text", modeObject.transform, true).AddComponent<Text>();
        }

        MenuManager menuManager = ui.LevelScreen.gameObject.AddComponent<MenuManager>();
        ui.menuManager = menuManager;
        // Each list's length sets how many level items its grid gets: a list of 20 levels gives
        // Level_1 to Level_20 in slots 0 to 19.
        LevelDB[] levelDBs = { LevelDB.LoadDB5x5(), LevelDB.LoadDB7x7(), LevelDB.LoadDB9x9() };
        menuManager.controllers = new MenuController[3];
        // These two arrays are shared by every LevelItem in all three grids.
        Sprite[] levelSprites = { Blank("level_open"), Blank("level_locked") };
        Sprite[] starSprites = { Blank("star_full"), Blank("star_empty") };
        for (int i = 0; i < 3; i++)
        {
            GameObject grid = Node("Grid" + sizes[i], ui.LevelScreen.transform, true);
            MenuChildController page = Node("Page", grid.transform, true).AddComponent<MenuChildController>();
            page.levelItems = new LevelItem[levelDBs[i].levelList.Count];
            for (int level = 1; level <= page.levelItems.Length; level++)
            {
                GameObject levelObject = Node("Level_" + level, page.transform, true);
                LevelItem item = levelObject.AddComponent<LevelItem>();
                item.bg_select = levelObject.AddComponent<Image>();
                item.star1 = new Image[3];
                for (int star = 0; star < 3; star++)
                {
                    item.star1[star] = Node("Star" + (star + 1), levelObject.transform, true).AddComponent<Image>();
                }
                item.txt_number = Node("Number", levelObject.transform, true).AddComponent<Text>();
                item.bg_level = levelSprites;
                item.star = starSprites;
                // Each level's button calls its own item's Click.
                levelObject.AddComponent<Button>().onClick.AddListener(item.Click);
                page.levelItems[level - 1] = item;
            }
            menuManager.controllers[i] = grid.AddComponent<MenuController>();
            // Each mode grid gets exactly one page that holds all of its levels.
            menuManager.controllers[i].childControllers = new[] { page };
        }
        // Index 0, 1 and 2 follow the order of sizes.
        menuManager.mode5x5 = menuManager.controllers[0].gameObject;
        menuManager.mode7x7 = menuManager.controllers[1].gameObject;
        menuManager.mode9x9 = menuManager.controllers[2].gameObject;

        Button("Setting", ui.ButtonHomeScreen.transform, ui.Setting);
        Button("MoreGame", ui.ButtonHomeScreen.transform, ui.showMoreGame);
        Button("Rate", ui.ButtonHomeScreen.transform, ui.showRateGame);
        Button("Back", ui.ButtonModeScreen.transform, ui.HomeSelect);

        Button("Hint", ui.GameScreen.transform, gameManager.ShowHint);
        // Levels and Home both call BackHome and then HomeSelect and differ only in BackHome's
        // flag; only Levels goes on to call showAdsWhenback.
        Button("Levels", ui.GameScreen.transform, () => ui.BackHome(false), ui.HomeSelect, ui.showAdsWhenback);
        Button("Home", ui.GameScreen.transform, () => ui.BackHome(true), ui.HomeSelect);
        Button("Modes", ui.GameScreen.transform, ui.ChangMode);

        ui.modeDpad = Node("modeDpad", ui.SettingOject.transform, true);
        ui.modeJoyTick = Node("modeJoyTick", ui.SettingOject.transform, true);
        Button("CloseSetting", ui.SettingOject.transform, ui.CloseSetting);

        // Whether this ends the program shows up in Execute, through Application.quitRequested.
        Button("Yes", exitDialog.transform, ui.QuitGame);
        Button("No", exitDialog.transform, menuMain.CloseExitDialog);

        ui.pushAds.AddComponent<Image>();
        PushAdsShow pushAdsShow = ui.pushAds.AddComponent<PushAdsShow>();
        pushAdsShow.loading = Node("Loading", ui.pushAds.transform, true);
        Button("ClosePush", ui.pushAds.transform, pushAdsShow.closePush);
        Button("Download", ui.pushAds.transform, pushAdsShow.ClickDownload);

        // GameManager and TileManagerHint share this one frame, which ShowHint shows and CloseHint
        // hides.
        gameManager.GameFrame = ui.GameFrame;
        hint.gameCamera = camera;
        hint.GameFrame = ui.GameFrame;
        hint.grounds = new[] { Blank("ground_light"), Blank("ground_dark") };
        // Hides the frame first, then clears the hint board's tiles.
        Button closeHint = Button("CloseHint", ui.GameFrame.transform, () => ui.GameFrame.SetActive(false), hint.ClearTileObject);
        hint.btn_closeHint = closeHint.gameObject.AddComponent<RectTransform>();

        // Canvas comes last, so UIController wakes only after the managers, the camera object and
        // GameManager have woken.
        foreach (GameObject root in new[] { sound, music, ads, push, cameraObject, gameManagerObject, hintBoard, Canvas })
        {
            root.SetActive(true);
        }
    }

    /// <summary>
    /// The object is deactivated before it is parented. SetParent with false keeps its local
    /// values, so a new node sits at its parent's origin.
    /// </summary>
    static GameObject Node(string name, Transform parent, bool active)
    {
        var node = new GameObject(name);
        if (!active) node.SetActive(false);
        if (parent != null) node.transform.SetParent(parent, false);
        return node;
    }

    /// <summary>
    /// Both durations are 0.5; EaseUI also uses DurationRot for scaling.
    /// </summary>
    static EaseUI Panel(string name, Transform parent, bool active)
    {
        EaseUI ease = Node(name, parent, active).AddComponent<EaseUI>();
        ease.DurationPos = 0.5f;
        ease.DurationRot = 0.5f;
        return ease;
    }

    /// <summary>
    /// params lets a caller pass any number of listeners, including none; they are added, and later
    /// invoked, in argument order.
    /// </summary>
    static Button Button(string name, Transform parent, params Action[] listeners)
    {
        Button button = Node(name, parent, true).AddComponent<Button>();
        foreach (Action listener in listeners) button.onClick.AddListener(listener);
        return button;
    }

    /// <summary>
    /// A 1x1 texture with a centred pivot; the name is what Describe prints after image=.
    /// </summary>
    static Sprite Blank(string name)
    {
        Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    /// <summary>Runs one command; false once the program is to end.</summary>
    public bool Execute(string line)
    {
        // Only the first word is split off: "click Mode5x5" gives command click and argument
        // Mode5x5, and spaces inside the argument stay in it after the trim.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : string.Empty;
        string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
        // Every command that reaches the run below advances the engine 2 seconds unless wait sets
        // its own figure: "wait 0.5" runs half a second, and an unparsable number runs 0 seconds.
        float seconds = 2f;
        switch (command)
        {
            case "click":
                Click(argument);
                break;
            case "key":
                // An unknown key name prints a message, but the engine still runs afterwards.
                if (Enum.TryParse(argument, out KeyCode key)) EngineHost.PressKey(key);
                else Console.WriteLine("no key " + argument);
                break;
            case "wait":
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) seconds = 0;
                break;
            // Only runs the engine; Program prints the screen after every line anyway.
            case "show":
                break;
            case "quit":
                return false;
            // Empty or unknown input prints the help and returns without running the engine.
            default:
                Console.WriteLine("commands: click NAME, key Escape, wait SECONDS, show, quit");
                return true;
        }
        // Returning false makes Program stop reading input.
        EngineHost.Run(seconds);
        return !Application.quitRequested;
    }

    /// <summary>Presses the active, interactable button of that name: its listeners run in order.</summary>
    public void Click(string name)
    {
        // Level_N names repeat across the three grids, so the press goes to the first match among
        // the returned buttons.
        Button button = Canvas.GetComponentsInChildren<Button>().FirstOrDefault(b => b.name == name);
        if (!button) Console.WriteLine("no active button " + name);
        else if (!button.interactable) Console.WriteLine(name + " is not interactable");
        else button.onClick.Invoke();
    }

    /// <summary>The current MenuMode, the active objects under Canvas and each board that holds tiles.</summary>
    public string Describe()
    {
        // The heading carries Utilsgame.ModeMenu as it reads now.
        var text = new StringBuilder("== " + Utilsgame.ModeMenu + " ==\n");
        Describe(Canvas.transform, 0, text);
        // Both board instances exist once their roots have woken; the hint board usually has no
        // tiles array until a hint is shown, and Grid then skips it.
        Grid("Board", TileManager.instance.tilesArray, text);
        Grid("HintBoard", TileManagerHint.instance.tilesArray, text);
        return text.ToString();
    }

    static void Describe(Transform node, int depth, StringBuilder text)
    {
        // An inactive node is skipped together with its whole subtree.
        if (!node.gameObject.activeInHierarchy) return;
        // Two spaces of indent per level of depth.
        text.Append(' ', depth * 2).Append(node.name);
        Text label = node.GetComponent<Text>();
        if (label) text.Append(" \"" + label.text + "\"");
        Image image = node.GetComponent<Image>();
        // Prints "none" without a sprite, the sprite's name when it has one, and otherwise the
        // texture size, such as 1x1.
        if (image) text.Append(" image=" + (!image.sprite ? "none" : image.sprite.name != string.Empty ? image.sprite.name : image.sprite.texture.width + "x" + image.sprite.texture.height));
        Slider slider = node.GetComponent<Slider>();
        // A value of 0.5 prints as 0.5 and 1 prints as 1.
        if (slider) text.Append(" slider=" + slider.value.ToString("0.##", CultureInfo.InvariantCulture));
        Button button = node.GetComponent<Button>();
        if (button) text.Append(button.interactable ? " [button]" : " [button, not interactable]");
        text.Append('\n');
        for (int i = 0; i < node.childCount; i++) Describe(node.GetChild(i), depth + 1, text);
    }

    /// <summary>A cell shows its piece's ID @ its turn in degrees, "." when empty, and "*" when lit.</summary>
    static void Grid(string name, Tile[,] tiles, StringBuilder text)
    {
        // Skips a null array, such as after ClearTileObject, and an array whose cells are all
        // null.
        if (tiles == null || !tiles.Cast<Tile>().Any(tile => tile)) return;
        text.Append(name + " " + tiles.GetLength(0) + "x" + tiles.GetLength(1) + "\n");
        for (int row = 0; row < tiles.GetLength(0); row++)
        {
            for (int col = 0; col < tiles.GetLength(1); col++)
            {
                Item item = tiles[row, col] ? tiles[row, col].item : null;
                bool lit = item && (item.isTopChecked || item.isRightChecked || item.isBottomChecked || item.isLeftChecked);
                // A piece with ID 3 at Rotation270 shows as 3@270, or as 3@270* when any side is
                // lit; PadLeft(7) right-aligns each cell in seven characters.
                string cell = item ? item.ID + "@" + 90 * (int)item.rotation + (lit ? "*" : "") : ".";
                text.Append(cell.PadLeft(7));
            }
            text.Append('\n');
        }
    }
}
