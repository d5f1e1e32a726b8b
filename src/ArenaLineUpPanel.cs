using System.Collections.Generic;

/// <summary>
/// The PvP lineup (the arena's defence and every PvP fight): the heroes of ArenaDataCenter's formation in their places,
/// kept up to date as the arena data arrives; the formation itself is changed on the formation panel.
/// </summary>
public class ArenaLineUpPanel : UIPanelCtrlBase
{
    public List<ArenaUpHeroItemCtrl> heroItemList;

    protected override void _OnOpen(params object[] obj)
    {
        DynamicDataCenter.RequestData(EmDataType.ARENA_DATA, SetLineUp, true);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.ARENA_DATA, SetLineUp);
    }

    public void SetLineUp(params object[] paras)
    {
        List<ArenaEmbattleInfo> formation = ArenaDataCenter.GetMyFormation();
        for (int i = 0; i < heroItemList.Count; i++)
        {
            heroItemList[i].Init(i + 1, false, null);
            ArenaEmbattleInfo info = formation.Find(f => f.index == i + 1);
            heroItemList[i].SetData(info == null ? null : HeroDataCenter.GetHeroDataByHeroKey(info.heroKey), false);
        }
    }

    public void OnFormationBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel");
    }
}
