namespace PIPE_PACKAGE
{
    /// <summary>
    /// A level as LevelManager.OnLevelClicked receives it.
    /// </summary>
    public class Level
    {
        public bool isLocked;
    }
}
