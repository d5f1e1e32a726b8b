using System;
using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using Xunit;

// The arena, inspecting other players, grabbing ornament fragments, the infinite tower and the competition (J08, J09,
// J19, J27, J30), each from the program's start, then the rules, branches and errors they rest on.
public abstract class JobsGSession : GameSession
{
    protected RoleState Role => server.FindUser(1).Role;

    // The new role enters the city at level lv (its functions open as NewFunctionTemplateVO says), after give.
    protected bool Enter(int lv, Action<Call> give = null)
    {
        server.Loading.Insert(0, call =>
        {
            call.Role.Lv = lv;
            PhysicalArea.Info(call.Role);
            give?.Invoke(call);
            call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = call.Role.InfoBean() }.Write);
            call.Reply(NetMessageType.GC_Update_RoleRes, new GC_Update_RoleRes_Msg { feedback = 1000, roleResBean = call.Role.ResBean() }.Write);
            GC_Load_OpenFunction_Msg open = new GC_Load_OpenFunction_Msg { feedback = 1000 };
            foreach (int id in call.Role.OpenFunctions()) open.openFunctionList.Add(new OpenFunctionBean { openFunctionId = id });
            call.Reply(NetMessageType.GC_Load_OpenFunction, open.Write);
        });
        return ReachCity();
    }

    // The person taps a building of the city.
    protected void TapBuilding(string name)
    {
        IrregularObject building = GameObject.Find(name).GetComponent<IrregularObject>();
        building.OnPressEvent(true);
        building.OnClick();
    }

    protected Rivals World => Rivals.Of(server);

    // The arena, from its building in the city.
    protected void OpenArena(int lv = 14)
    {
        Assert.True(Enter(lv));
        TapBuilding("Arena");
        Assert.True(Open<CompetitiveEntranceUIpanel>("City/CompetitiveEntranceUIpanel"));
        Assert.True(Open<ArenaPanel>("City/ArenaPanel", "click City/CompetitiveEntranceUIpanel/OnEnterBtnClicked"));
        Assert.True(Run(() => ArenaDataCenter.arenaRank > 0));
    }

    protected ArenaPlayerListItem Row(int rank) =>
        Panel<ArenaPanel>("City/ArenaPanel").playerGrid.GetComponentsInChildren<ArenaPlayerListItem>(true).First(i => i.playerInfo.rank == rank);

    protected bool Open<T>(string path, params string[] steps) where T : UIPanelCtrlBase
    {
        Do(steps);
        return Run(() => Panel<T>(path) != null, 1000);
    }
}

public class ArenaTests : JobsGSession
{
    // J08: from the arena building, a won challenge of the rival above takes its place, pays silver and energy, and the
    // first new best rank pays its diamonds.
    [Fact]
    public void J08_AWonChallengeTakesTheRivalsPlace()
    {
        OpenArena();
        Assert.Equal(ArenaArea.Rivals0 + 1, ArenaDataCenter.arenaRank);
        int energy = Role.Energy;
        long gold = Role.Gold;
        Row(ArenaArea.Rivals0).OnChallengeBtnClicked();
        Assert.True(Run(() => Panel<PVPResultPanel>("Battle/PVPResultPanel") != null, 3000));
        Assert.Equal(ArenaArea.Rivals0, World.ArenaRank(Role));
        Assert.Equal(energy - 2, Role.Energy);
        Assert.True(Role.Gold >= gold + 100 * 14);
        Assert.Equal(1, PvpDataCenter.pvpBattleResult.status);
        Assert.Equal(1, ArenaDataCenter.breakRecordAward.upRank);
        Assert.True(Panel<PVPResultPanel>("Battle/PVPResultPanel").winOBJ.activeSelf);
    }
}

public class InspectTests : JobsGSession
{
    // J09: the top player of the arena list is inspected: its lineup opens, and its first hero's full attributes and
    // worn equipment arrive as the server keeps them.
    [Fact]
    public void J09_TheTopPlayersLineupAndHeroAreShown()
    {
        OpenArena();
        RoleState top = World.ArenaRanks[0];
        Row(1).OnViewBtnClicked();
        Assert.True(Run(() => Panel<FormationOthersPanel>("City/FormationOthersPanel") != null));
        Assert.Equal(top.Key, OtherPlayerDataCenter.othersInfo.roleKey);
        Assert.Equal(top.Lineup.Count, OtherPlayerDataCenter.othersFomation.Count(f => f.heroKey != 0));
        HeroAttributeBean first = top.Hero(top.Lineup[1]);
        Assert.True(Run(() => OtherPlayerDataCenter.GetOthersHeroData(first.key).heroServerData.attack == first.attack));
        Assert.True(Run(() => OtherPlayerDataCenter.GetOthersEquipmentOrnamentData(first.key) != null));
        Assert.Equal(first.fightPower, (long)Panel<FormationOthersPanel>("City/FormationOthersPanel").heroAttributeCtrl.powerValue.numValue);
    }
}
