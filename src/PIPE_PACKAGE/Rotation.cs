namespace PIPE_PACKAGE
{
    /// <summary>
    /// A piece's turn, a quarter clockwise a step.
    /// </summary>
    public enum Rotation
    {
        Rotation0,
        Rotation90,
        Rotation180,
        Rotation270
    }
}
