/*
 * Drives a level of the 5x5 mode through the scene's buttons. Each test then checks the live
 * board, the hint board, the menu mode, the active panels and the printed output. Every test
 * starts from saves cleared by the SceneTest constructor, so only level 1 of 5x5 is open.
 * StartLevelOne clicks Play, Mode5x5 and Level_1 in that order, because each click lands on the
 * panel the previous one opened. Tiles counts occupied cells, so a board that was cleared or never
 * built reads 0.
 */
using PIPE_PACKAGE;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
    void StartLevelOne()
    {
        Start();
        Do("click Play", "click Mode5x5", "click Level_1");
    }

    /// <summary>
    /// Counts the cells whose tile tests true; a null grid, as before any level opens, gives 0
    /// instead of throwing.
    /// </summary>
    static int Tiles(Tile[,] tiles)
    {
        int count = 0;
        if (tiles != null) foreach (Tile tile in tiles) if (tile) count++;
        return count;
    }

    [Fact]
    public void AnOpenLevelStartsWithItsBoard()
    {
        StartLevelOne();
        Assert.Equal(MenuMode.INGAME_SCREEN, Utilsgame.ModeMenu);
        Assert.True(Active("GameScreen"));
        Assert.False(Active("UIScreen"));
        LevelData level = LevelDB.LoadDB5x5().levelList[0];
        Tile[,] tiles = TileManager.instance.tilesArray;
        Assert.Equal(25, Tiles(tiles));
        // Cells run row by row, so cell 7 is row 1, column 2, matching the level's flat item list.
        // A cell with no item must hold ID -1 in the level data.
        for (int cell = 0; cell < 25; cell++)
        {
            Item item = tiles[cell / 5, cell % 5].item;
            Assert.Equal(level.itemList[cell].ID, item ? item.ID : -1);
            if (item) Assert.Equal(level.itemList[cell].rotation, item.rotation);
        }
    }

    [Fact]
    public void ALockedLevelOnlyClicks()
    {
        Start();
        // A cleared start unlocks only level 1, so Level_2 plays the click sound but builds no
        // board and leaves the menu on the level grid.
        Do("click Play", "click Mode5x5", "click Level_2");
        Assert.Contains("[sound] button_click", Output);
        Assert.Equal(MenuMode.SELECT_LEVEL_SCREEN, Utilsgame.ModeMenu);
        Assert.Null(TileManager.instance.tilesArray);
        Assert.False(Active("GameScreen"));
    }

    [Fact]
    public void HintShowsTheSolvedBoardLitThreeTimesALevel()
    {
        StartLevelOne();
        Do("click Hint");
        Assert.True(Active("GameFrame"));
        Assert.Contains("[analytics] HINT GAME LEVEL=1", Output);
        Tile[,] hint = TileManagerHint.instance.tilesArray;
        Assert.Equal(25, Tiles(hint));
        // Every piece on the hint board has all four sides checked. Each piece's rotation equals
        // the rotation of the piece at the same row and column on the live board.
        foreach (Tile tile in hint)
        {
            Assert.True(!tile.item || tile.item.isTopChecked && tile.item.isRightChecked && tile.item.isBottomChecked && tile.item.isLeftChecked);
            if (tile.item) Assert.Equal(TileManager.instance.tilesArray[tile.row, tile.col].item.rotation, tile.item.rotation);
        }
        Do("click CloseHint");
        Assert.False(Active("GameFrame"));
        Assert.Equal(0, TileManagerHint.instance.transform.childCount);
        // With three hints a level, the second and third Hint clicks open and close, and the
        // fourth opens nothing, so the log holds exactly three hint events.
        Do("click Hint", "click CloseHint", "click Hint", "click CloseHint", "click Hint");
        Assert.False(Active("GameFrame"));
        Assert.Equal(3, Count(Output, "HINT GAME"));
    }

    [Fact]
    public void LevelsLeavesTheGameForTheLevelGrid()
    {
        StartLevelOne();
        Do("click Hint", "click Levels");
        Assert.Equal(MenuMode.SELECT_LEVEL_SCREEN, Utilsgame.ModeMenu);
        Assert.True(Active("LevelScreen") && Active("ButtonModeScreen"));
        Assert.False(Active("GameScreen") || Active("GameFrame") || Active("HomeScreen") || Active("ModeScreen"));
        // Leaving through Levels empties both boards, including the hint board left open, and
        // destroys the live board's objects.
        Assert.Equal(0, Tiles(TileManager.instance.tilesArray) + Tiles(TileManagerHint.instance.tilesArray));
        Assert.Equal(0, TileManager.instance.transform.childCount);
        Assert.Contains("[ads] interstitial", Output);
    }

    [Fact]
    public void HomeLeavesTheGameForTheHomePanel()
    {
        StartLevelOne();
        Do("click Home");
        Assert.Equal(MenuMode.HOME_SCREEN, Utilsgame.ModeMenu);
        Assert.True(Active("HomeScreen") && Active("ButtonHomeScreen"));
        Assert.False(Active("GameScreen") || Active("ModeScreen") || Active("LevelScreen") || Active("ButtonModeScreen"));
        Assert.Equal(0, TileManager.instance.transform.childCount);
        // Reopening the level from home rebuilds the board with all 25 tiles.
        Do("click Play", "click Mode5x5", "click Level_1");
        Assert.Equal(25, Tiles(TileManager.instance.tilesArray));
    }

    [Fact]
    public void ModesLeavesTheGameForTheModePanel()
    {
        StartLevelOne();
        Do("click Modes");
        Assert.Equal(MenuMode.SELECT_MODE_SCREEN, Utilsgame.ModeMenu);
        Assert.True(Active("ModeScreen") && Active("ButtonModeScreen"));
        Assert.False(Active("GameScreen") || Active("HomeScreen") || Active("LevelScreen"));
        // -1440 is the slid position the mode panel also takes after Play.
        Assert.Equal(-1440f, Find("UIScreen").transform.localPosition.x);
        Assert.Equal(0, TileManager.instance.transform.childCount);
    }
}
