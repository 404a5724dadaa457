/*
 * Walks the menus from the home panel through the mode and level panels, the settings, the exit
 * dialog and the promotion pop-up. Each step checks the menu mode, the active panels, the panel
 * position and the printed sound, ad and address lines. Saves written before Start reach the scene
 * because the constructor clears PlayerPrefs before the test body runs. A promotion comes from the
 * JSON file WritePush names: with isOpenGameOrExit true it appears on Play, with false on Escape,
 * and showing it clears isShowPush. Setting Application.platform after Start takes effect on the
 * commands that follow.
 */
using PIPE_PACKAGE;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void OpeningUnlocksTheFirstModeAndShowsHome()
    {
        Start();
        // A cleared start unlocks 5x5 with its first level, shows home, starts the music and shows
        // the banner.
        Assert.True(Utilsgame.isModeUnlock(Utilsgame.GameMode.MODE_5X5));
        Assert.Equal(1, Utilsgame.getLevelUnlocked(Utilsgame.GameMode.MODE_5X5));
        Assert.Equal(MenuMode.HOME_SCREEN, Utilsgame.ModeMenu);
        Assert.True(Active("HomeScreen") && Active("ButtonHomeScreen"));
        Assert.False(Active("ModeScreen") || Active("LevelScreen") || Active("ButtonModeScreen"));
        Assert.Contains("[music] background_music", Output);
        Assert.True(AdsManager.InstanceAdmod.bannerShowing);
    }

    [Fact]
    public void PlaySlidesToTheModePanelAndShowsTheOpeningInterstitialOnce()
    {
        Start();
        Do("click Play");
        Assert.Equal(MenuMode.SELECT_MODE_SCREEN, Utilsgame.ModeMenu);
        Assert.Equal(-1440f, Find("UIScreen").transform.localPosition.x);
        Assert.True(Active("ModeScreen") && Active("ButtonModeScreen"));
        Assert.False(Active("HomeScreen") || Active("LevelScreen") || Active("ButtonHomeScreen"));
        // Going back and pressing Play again shows no second interstitial, so the count stays at
        // 1.
        Do("click Back", "click Play");
        Assert.Equal(1, Count(Output, "[ads] interstitial"));
        Assert.False(Active("PushAds"));
    }

    [Fact]
    public void PlayShowsAPendingOpeningPromotionInsteadOfTheInterstitial()
    {
        WritePush("{\"isShowPush\":true,\"isOpenGameOrExit\":true,\"avatarfull\":\"short\"}");
        Start();
        Do("click Play");
        Assert.DoesNotContain("[ads] interstitial", Output);
        // Showing the promotion uses it up and takes the place of the opening interstitial.
        Assert.False(PushAdsManager.InstancePush.gamePush.isShowPush);
        // Its address is too short to fetch, so the pop-up hides itself again.
        Assert.False(Active("PushAds"));
        Assert.True(AdsManager.InstanceAdmod.bannerShowing);
        Assert.Contains("PUSH MORE GAME SHOW", Output);
    }

    [Fact]
    public void ModeButtonsShowProgressAndLocks()
    {
        // 7x7 is opened through level 30, while 9x9 stays locked.
        Utilsgame.SetModeUnlocked(Utilsgame.GameMode.MODE_7X7);
        Utilsgame.setLevelUnlocked(Utilsgame.GameMode.MODE_7X7, 30);
        Start();
        Do("click Play");
        Assert.Equal("1/150", Find("Mode5x5").GetComponentsInChildren<Text>()[0].text);
        // 1 of 150 is under the slider's minimum of 1.
        Assert.Equal(1f, Find("Mode5x5").GetComponentsInChildren<Slider>()[0].value);
        Assert.Equal("30/150", Find("Mode7x7").GetComponentsInChildren<Text>()[0].text);
        // 30 of 150 is 20 percent, compared to three decimal places.
        Assert.Equal(20f, Find("Mode7x7").GetComponentsInChildren<Slider>()[0].value, 3);
        Assert.False(Find("Mode9x9").GetComponent<Button>().interactable);
        Assert.Equal("Locked", Find("Mode9x9").GetComponentsInChildren<Text>()[0].text);
        // A locked mode's button is not interactable, shows Locked and hides its first child.
        Assert.False(Find("Mode9x9").transform.GetChild(0).gameObject.activeSelf);
        Do("click Mode9x9");
        // The button refuses the click, so the menu stays on the mode panel.
        Assert.Contains("Mode9x9 is not interactable", Output);
        Assert.Equal(MenuMode.SELECT_MODE_SCREEN, Utilsgame.ModeMenu);
    }

    [Fact]
    public void AModeShowsItsLevelGridWithLocksAndStars()
    {
        Utilsgame.SetModeUnlocked(Utilsgame.GameMode.MODE_5X5);
        Utilsgame.setLevelUnlocked(Utilsgame.GameMode.MODE_5X5, 2);
        // Stars go to level 1 of the mode in ModeGame, which the constructor set to 5x5.
        Utilsgame.setLevelStar(1, 2);
        Utilsgame.SetModeUnlocked(Utilsgame.GameMode.MODE_7X7);
        Utilsgame.setLevelUnlocked(Utilsgame.GameMode.MODE_7X7, 1);
        Start();
        Do("click Play", "click Mode5x5");
        Assert.Equal(MenuMode.SELECT_LEVEL_SCREEN, Utilsgame.ModeMenu);
        Assert.True(Active("Grid5x5"));
        Assert.False(Active("Grid7x7") || Active("Grid9x9") || Active("ModeScreen"));
        LevelItem first = Find("Level_1").GetComponent<LevelItem>();
        Assert.Equal("level_open", first.bg_select.sprite.name);
        // Two stars fill the first two of the three star images.
        Assert.Equal(new[] { "star_full", "star_full", "star_empty" }, System.Array.ConvertAll(first.star1, star => star.sprite.name));
        // An unlocked level without stars shows its first star empty.
        Assert.Equal("star_empty", Find("Level_2").GetComponent<LevelItem>().star1[0].sprite.name);

        Do("click Back", "click Mode7x7");
        Assert.True(Active("Grid7x7") && !Active("Grid5x5"));
        // The second entry under Grid7x7's first child. It is locked because 7x7 is opened only
        // through level 1.
        GameObject locked = Find("Grid7x7").transform.GetChild(0).GetChild(1).gameObject;
        Assert.Equal("level_locked", locked.GetComponent<Image>().sprite.name);
        Assert.False(locked.transform.GetChild(0).gameObject.activeSelf);
        // A locked level hides its first child but still shows its number.
        Assert.Equal("2", locked.GetComponentsInChildren<Text>()[0].text);
    }

    [Fact]
    public void BackGoesFromTheLevelGridToTheModePanelAndHome()
    {
        Start();
        Do("click Play", "click Mode5x5", "click Back");
        Assert.Equal(MenuMode.SELECT_MODE_SCREEN, Utilsgame.ModeMenu);
        Assert.True(Active("ModeScreen") && !Active("LevelScreen"));
        Assert.Equal(-1440f, Find("UIScreen").transform.localPosition.x);
        Do("click Back");
        Assert.Equal(MenuMode.HOME_SCREEN, Utilsgame.ModeMenu);
        Assert.True(Active("HomeScreen") && Active("ButtonHomeScreen"));
        Assert.False(Active("ModeScreen") || Active("ButtonModeScreen"));
        // Home sits at x 0, and the mode panel at -1440.
        Assert.Equal(0f, Find("UIScreen").transform.localPosition.x);
    }

    [Fact]
    public void SettingsOpenWithTheSavedControlAndCloseAfterHalfASecond()
    {
        Utilsgame.setModeSettingPlay(Utilsgame.SettingModePlay.MODEPLAY_TIMER);
        Start();
        Do("click Setting");
        GameObject setting = scene.Canvas.GetComponent<UIController>().SettingOject;
        // The saved timer mode selects modeJoyTick rather than modeDpad, and the panel opens at
        // full scale.
        Assert.True(setting.activeSelf && Active("modeJoyTick") && !Active("modeDpad"));
        Assert.Equal(1f, setting.transform.localScale.x);
        scene.Click("CloseSetting");
        // At 0.4 seconds into the close, the panel is still shown but shrinking; another 0.1
        // seconds hides it.
        EngineHost.Run(0.4f);
        Assert.True(setting.activeSelf);
        Assert.True(setting.transform.localScale.x < 1f);
        EngineHost.Run(0.1f);
        Assert.False(setting.activeSelf);

        Utilsgame.setModeSettingPlay(Utilsgame.SettingModePlay.MODEPLAY_MOVE);
        // A new scene reads the saved move mode as it starts, and Find now searches that scene's
        // Canvas.
        Start();
        Assert.True(Find("modeDpad").activeSelf && !Find("modeJoyTick").activeSelf);
    }

    [Fact]
    public void EscapeOnHomeOpensTheExitDialogNoClosesItYesQuits()
    {
        Start();
        Do("key Escape");
        Assert.True(Active("ExitDialog"));
        Assert.False(Active("PushAds"));
        Do("click No");
        Assert.False(Active("ExitDialog"));
        Do("key Escape");
        // Yes quits: the command returns false and the quit request is set.
        Assert.False(scene.Execute("click Yes"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void EscapeOpensAPendingExitPromotionOnAndroidOnly()
    {
        WritePush("{\"isShowPush\":true,\"isOpenGameOrExit\":false,\"avatarfull\":\"short\"}");
        Start();
        // An exit promotion is not shown on Play, and no interstitial is shown there either.
        Do("click Play");
        Assert.False(Active("PushAds"));
        Assert.DoesNotContain("[ads] interstitial", Output);
        // Escape on home opens the exit dialog and also shows the pending promotion, which clears
        // it.
        Do("click Back", "key Escape");
        Assert.True(Active("ExitDialog"));
        Assert.False(PushAdsManager.InstancePush.gamePush.isShowPush);
        Assert.Contains("PUSH MORE GAME SHOW", Output);

        Start();
        // With the platform set to iPhone, the same Escape on home opens no dialog.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Do("key Escape");
        Assert.False(Active("ExitDialog"));
    }

    [Fact]
    public void MoreGamesAndRateOpenTheStoreAddresses()
    {
        Start();
        Do("click MoreGame", "click Rate");
        // On the default platform, MoreGame opens the developer's store page and Rate opens the
        // app's store page.
        Assert.Contains("[url] https://play.google.com/store/apps/developer?id=Example%20Dev%20Team", Output);
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.pipegame", Output);
        Application.platform = RuntimePlatform.IPhonePlayer;
        Do("click Rate");
        // On iPhone, Rate opens the iOS store address built from the same app id.
        Assert.Contains("[url] itms-apps://itunes.apple.com/app/idcom.example.pipegame", Output);
    }

    [Fact]
    public void PromotionShowsItsFetchedImageAndDownloadOpensItsLink()
    {
        string image = System.IO.Path.GetTempFileName();
        // A 3 x 2 PNG.
        System.IO.File.WriteAllBytes(image, System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGP4z8AAQQxwFgBB0gX7h/C5SAAAAABJRU5ErkJggg=="));
        // The image address is the file URI of the temporary PNG, so it is fetched like any
        // download.
        WritePush("{\"isShowPush\":true,\"isOpenGameOrExit\":true,\"avatarfull\":\"" + new System.Uri(image).AbsoluteUri + "\",\"link\":\"https://example.com/app\"}");
        Start();
        Do("click Play");
        Assert.True(Active("PushAds"));
        Assert.False(Active("Loading"));
        Sprite sprite = Find("PushAds").GetComponent<Image>().sprite;
        // The sprite's texture takes the size of the decoded image.
        Assert.Equal(3, sprite.texture.width);
        Assert.Equal(2, sprite.texture.height);
        // The banner is hidden while the pop-up is up and shown again once it closes.
        Assert.False(AdsManager.InstanceAdmod.bannerShowing);
        Do("click Download");
        Assert.Contains("[url] https://example.com/app", Output);
        Assert.False(Active("PushAds"));
        Assert.True(AdsManager.InstanceAdmod.bannerShowing);
    }

    [Fact]
    public void PromotionWithAShortLinkStaysOpenOnDownloadAndCloses()
    {
        WritePush("{\"isShowPush\":true,\"isOpenGameOrExit\":true,\"avatarfull\":\"file:///nonexistent/promo.png\",\"link\":\"short\"}");
        Start();
        Do("click Play", "click Download");
        // A link too short to open leaves Download without effect, so no address is opened and the
        // pop-up stays up.
        Assert.True(Active("PushAds"));
        Assert.DoesNotContain("[url]", Output);
        Do("click ClosePush");
        Assert.False(Active("PushAds"));
        // Closing the pop-up by hand also brings the banner back.
        Assert.True(AdsManager.InstanceAdmod.bannerShowing);
    }
}
