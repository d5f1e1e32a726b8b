/// <summary>
/// Turns boss-related server packets into typed messages and passes them on. CollectObservers binds
/// each GC message type to one method here. Each method builds the matching _Msg object, lets it
/// decode itself from the MsgReader, and forwards it to the static BossGCHandler. It forwards only
/// when MUtils.ShowGCMessageError(msg.feedback) returns false. The class keeps no state of its own,
/// so every packet is handled independently.
/// </summary>
public class BossGCMessage : GCMessage
{
    /// <summary>
    /// Register pairs a NetMessageType with a reader method; a type left out of this list has no
    /// method bound in this class.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Get_BossList, GC_Get_BossList);
        Register(NetMessageType.GC_Get_BossRanking, GC_Get_BossRanking);
        Register(NetMessageType.GC_Boss_battle, GC_Boss_battle);
        Register(NetMessageType.GC_Buy_BattleCount, GC_Buy_BattleCount);
        Register(NetMessageType.GC_Boss_battle_reward, GC_Boss_battle_reward);
    }

    public void GC_Get_BossList(MsgReader reader)
    {
        GC_Get_BossList_Msg msg = new GC_Get_BossList_Msg();
        msg.Read(reader);
        // Read runs before the feedback check, so the check sees the decoded feedback; when it
        // returns true the handler is skipped and the decoded message is discarded.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            BossGCHandler.GC_Get_BossList(msg);
        }
    }

    public void GC_Get_BossRanking(MsgReader reader)
    {
        GC_Get_BossRanking_Msg msg = new GC_Get_BossRanking_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            BossGCHandler.GC_Get_BossRanking(msg);
        }
    }

    public void GC_Boss_battle(MsgReader reader)
    {
        GC_Boss_battle_Msg msg = new GC_Boss_battle_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            BossGCHandler.GC_Boss_battle(msg);
        }
    }

    public void GC_Buy_BattleCount(MsgReader reader)
    {
        GC_Buy_BattleCount_Msg msg = new GC_Buy_BattleCount_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            BossGCHandler.GC_Buy_BattleCount(msg);
        }
    }

    public void GC_Boss_battle_reward(MsgReader reader)
    {
        GC_Boss_battle_reward_Msg msg = new GC_Boss_battle_reward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            BossGCHandler.GC_Boss_battle_reward(msg);
        }
    }
}
