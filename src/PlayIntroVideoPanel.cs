/// <summary>
/// Plays the intro video through a small state machine run in Update. After opening it waits two
/// frames, starts the video, then does nothing while playing. The end callback switches to the end
/// state and enters the game, and three frames later the panel closes itself. ChangeStatus resets
/// the frame counter, so each wait counts from zero.
/// </summary>
public class PlayIntroVideoPanel : UIPanelCtrlBase
{
    private enum EmMyStatus
    {
        none = 0,
        start,
        playing,
        end
    }
    /// <summary>
    /// Number of frames waited before starting the video and before closing after it ends.
    /// </summary>
    private const int startWaitFrameCount = 2;
    private const int endWaitFrameCount = 3;
    private int frameCounter;
    private EmMyStatus myStatus;

    protected override void _OnOpen(params object[] obj)
    {
        myStatus = EmMyStatus.start;
        frameCounter = 0;
    }

    protected override void _OnClose()
    {
    }

    void Update()
    {
        switch (myStatus)
        {
            case EmMyStatus.start:
                ++frameCounter;
                if (frameCounter >= startWaitFrameCount)
                {
                    ChangeStatus(EmMyStatus.playing);
                    VideoPlayer.PlayIntroVideo(OnVideoPlayEnd);
                }
                break;
            case EmMyStatus.playing:
                break;
            case EmMyStatus.end:
                ++frameCounter;
                if (frameCounter >= endWaitFrameCount)
                {
                    ChangeStatus(EmMyStatus.none);
                    UIPanelManagerGlobal.instance.ClosePanel("Global/PlayIntroVideoPanel");
                }
                break;
            default:
                break;
        }
    }

    void ChangeStatus(EmMyStatus newStatus)
    {
        myStatus = newStatus;
        frameCounter = 0;
    }

    void OnVideoPlayEnd()
    {
        ChangeStatus(EmMyStatus.end);
        Main.EnterGame();
    }
}
