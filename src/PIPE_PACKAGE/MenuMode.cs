namespace PIPE_PACKAGE
{
    /// <summary>
    /// The screen the menus show now.
    /// </summary>
    public enum MenuMode
    {
        HOME_SCREEN,
        SELECT_MODE_SCREEN,
        SELECT_LEVEL_SCREEN,
        INGAME_SCREEN
    }
}
