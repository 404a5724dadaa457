/*
 * Checks Utilsgame's saved per-mode records and helpers directly, without loading a scene. It
 * covers best moves and times, stars, unlocks, hint counting, timer text and the saved play mode.
 * The constructor's cleared PlayerPrefs and its ModeGame of 5x5 are the starting point, so
 * switching ModeGame makes later reads use another mode's empty records.
 */
using PIPE_PACKAGE;
using Xunit;

public class UtilsgameTests : SceneTest
{
    [Fact]
    public void BestMovesAndTimesKeepTheLowestUnderTheDefaultOf35PerMode()
    {
        Assert.Equal(35, Utilsgame.getBestMove(1));
        Utilsgame.setBestMove(1, 40);
        // 40 is above the default of 35, so it is not kept; setting 20 and then 25 keeps 20.
        Assert.Equal(35, Utilsgame.getBestMove(1));
        Utilsgame.setBestMove(1, 20);
        Utilsgame.setBestMove(1, 25);
        Assert.Equal(20, Utilsgame.getBestMove(1));
        Utilsgame.setBestTimer(1, 30);
        Utilsgame.setBestTimer(1, 31);
        Assert.Equal(30, Utilsgame.getBestTimer(1));
        Utilsgame.ModeGame = Utilsgame.GameMode.MODE_7X7;
        // 7x7 has its own records, so both read the default of 35 again.
        Assert.Equal(35, Utilsgame.getBestMove(1));
        Assert.Equal(35, Utilsgame.getBestTimer(1));
    }

    [Fact]
    public void StarsAndUnlocksAreKeptPerMode()
    {
        Utilsgame.setLevelStar(3, 2);
        Assert.Equal(2, Utilsgame.getLevelStar(3));
        Utilsgame.ModeGame = Utilsgame.GameMode.MODE_9X9;
        Assert.Equal(0, Utilsgame.getLevelStar(3));
        Assert.False(Utilsgame.isModeUnlock(Utilsgame.GameMode.MODE_9X9));
        Utilsgame.SetModeUnlocked(Utilsgame.GameMode.MODE_9X9);
        Assert.True(Utilsgame.isModeUnlock(Utilsgame.GameMode.MODE_9X9));
        Assert.False(Utilsgame.isModeUnlock(Utilsgame.GameMode.MODE_7X7));
        Utilsgame.setLevelUnlocked(Utilsgame.GameMode.MODE_9X9, 12);
        // Unlocks are overwritten rather than kept at the highest, so 12 then 4 reads 4.
        Utilsgame.setLevelUnlocked(Utilsgame.GameMode.MODE_9X9, 4);
        Assert.Equal(4, Utilsgame.getLevelUnlocked(Utilsgame.GameMode.MODE_9X9));
        Assert.Equal(0, Utilsgame.getLevelUnlocked(Utilsgame.GameMode.MODE_7X7));
        Assert.Equal(150, Utilsgame.getMaxMode(Utilsgame.GameMode.MODE_9X9));
    }

    [Fact]
    public void HintsCountThreeFromALevelsRegistration()
    {
        // The first call for a level registers it and returns false. The next three succeed and
        // the fifth fails.
        Assert.False(Utilsgame.UseHint(4));
        Assert.True(Utilsgame.UseHint(4));
        Assert.True(Utilsgame.UseHint(4));
        Assert.True(Utilsgame.UseHint(4));
        Assert.False(Utilsgame.UseHint(4));
        Utilsgame.ResetHintGame();
        // After the reset, the registered level succeeds again on its first call.
        Assert.True(Utilsgame.UseHint(4));
        // A level never registered reads false, and hintNumber stays at 3.
        Assert.False(Utilsgame.isCheckHint(5));
        Assert.Equal(3, Utilsgame.hintNumber);
    }

    [Fact]
    public void FormatTimerGivesMinutesOneLeadingZero()
    {
        // 125 seconds is 2 minutes 5 seconds. Minutes get one leading zero whatever their length,
        // so 10 minutes reads 010.
        Assert.Equal("02:05", Utilsgame.FormatTimer(125));
        Assert.Equal("00:42", Utilsgame.FormatTimer(42));
        Assert.Equal("010:00", Utilsgame.FormatTimer(600));
    }

    [Fact]
    public void ModePlaySettingIsSavedAndReadsMoveWhenUnknown()
    {
        Assert.Equal(Utilsgame.SettingModePlay.MODEPLAY_MOVE, Utilsgame.GetModeSettingPlay());
        Utilsgame.setModeSettingPlay(Utilsgame.SettingModePlay.MODEPLAY_TIMER);
        // InitModeSetting loads the saved value into settingModePlay.
        Utilsgame.InitModeSetting();
        Assert.Equal(Utilsgame.SettingModePlay.MODEPLAY_TIMER, Utilsgame.settingModePlay);
        // A stored value that is no known mode reads as move.
        UnityEngine.PlayerPrefs.SetInt(Utilsgame.TAG_SETTING_MODE_PLAY, 7);
        Assert.Equal(Utilsgame.SettingModePlay.MODEPLAY_MOVE, Utilsgame.GetModeSettingPlay());
    }
}
