using FengBao_StaticData;

/// <summary>
/// One entry of the activity hub: the activity's picture and name, and its red point; a tap opens
/// the activity's panel.
/// </summary>
public class UIActivityItem : UISuperGridItemCtrl
{
    public UIImageCtrl picture;
    public UILabel nameLabel;
    public UIRedPointServer redPoint;

    private ActivityTemplateVO activityData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        activityData = (ActivityTemplateVO)data.mDataBase;
        picture.SetImage(activityData.pictureId);
        nameLabel.text = StormLocalization.Get(activityData.nameId);
        redPoint.redPointImage.SetActive(false);
        redPoint.eventkey = activityData.redPoint;
        redPoint.Register();
    }

    public override void OnClick()
    {
        OperationActivityDataCenter.Jump(activityData.jumpStr);
    }
}
