// Stand-in for the cross-promotion that the promotion server would answer.
public class GamePush
{
    public bool isShowPush;
    /// <summary>True: shown at opening; false: shown at exit.</summary>
    public bool isOpenGameOrExit;
    public string avatarhori;
    public string avatarfull;
    public string link;
}
