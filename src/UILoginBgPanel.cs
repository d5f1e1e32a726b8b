/// <summary>
/// While open, hides the LevelInfo object if one exists and shows a fixed display model; closing
/// shows LevelInfo again and releases the model.
/// </summary>
public class UILoginBgPanel : UIPanelCtrlBase
{
    protected override void _OnOpen(params object[] obj)
    {
        if (LevelInfo.instance != null)
        {
            LevelInfo.instance.gameObject.SetActive(false);
        }

        DisplayModelManager.ShowModel(10042, true, EmModelDisplayType.LoginLvBuDisplayInfo, null);

    }
    protected override void _OnClose()
    {
        if (LevelInfo.instance != null)
        {
            LevelInfo.instance.gameObject.SetActive(true);
        }
        DisplayModelManager.Release();
    }
}
