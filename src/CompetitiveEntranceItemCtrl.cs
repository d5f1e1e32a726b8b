using UnityEngine;

/// <summary>
/// One challenge mode of the competitive entrance: its picture, name, description and reward (a
/// CompetiveEntranceTemplateVO row); a click is handed to the panel.
/// </summary>
public class CompetitiveEntranceItemCtrl : UISuperGridItemCtrl
{
    public UIImageCtrl picture;
    public UILabel lblName;
    public UILabel lblDesc;
    public UILabel lblReward;

    public CompetiveEntranceTemplateVO entrance;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        entrance = (CompetiveEntranceTemplateVO)data.mDataBase;
        picture.SetImage(entrance.pictureId);
        lblName.text = StormLocalization.Get(entrance.nameId);
        lblDesc.text = StormLocalization.Get(entrance.functionDesID);
        lblReward.text = StormLocalization.Get(entrance.reward);
    }
}
