/// <summary>
/// Receives club boss replies from the server. CollectObservers maps each message type to one
/// handler. Each handler builds the matching message object and lets it read itself from the
/// reader. It forwards the message to the same-named ClubbossGCHandler method only when
/// MUtils.ShowGCMessageError returns false for its feedback, so a reply that fails that check never
/// reaches the handler.
/// </summary>
public class ClubbossGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // GC_ClubBoss_battle_reward is the one registered type with no same-named request in
        // ClubbossCGMessage.
        Register(NetMessageType.GC_Get_Club_BossInfo, GC_Get_Club_BossInfo);
        Register(NetMessageType.GC_Get_Club_BossRanking, GC_Get_Club_BossRanking);
        Register(NetMessageType.GC_ClubBoss_Buy_BattleCount, GC_ClubBoss_Buy_BattleCount);
        Register(NetMessageType.GC_ClubBoss_battle, GC_ClubBoss_battle);
        Register(NetMessageType.GC_ClubBoss_battle_reward, GC_ClubBoss_battle_reward);
        Register(NetMessageType.GC_ClubBoss_Show_BagInfo_List, GC_ClubBoss_Show_BagInfo_List);
        Register(NetMessageType.GC_ClubBoss_Send_Item, GC_ClubBoss_Send_Item);
        Register(NetMessageType.GC_ClubBoss_Lv_Reward_List, GC_ClubBoss_Lv_Reward_List);
        Register(NetMessageType.GC_Get_ClubBoss_Lv_Reward, GC_Get_ClubBoss_Lv_Reward);
        Register(NetMessageType.GC_Show_Club_Boss_Rank, GC_Show_Club_Boss_Rank);
    }

    public void GC_Get_Club_BossInfo(MsgReader reader)
    {
        GC_Get_Club_BossInfo_Msg msg = new GC_Get_Club_BossInfo_Msg();
        // Read consumes the message body before feedback is checked, so the reader has advanced
        // even when the reply is dropped.
        msg.Read(reader);
        // A true result skips the handler, so any state the handler would update stays unchanged.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubbossGCHandler.GC_Get_Club_BossInfo(msg);
        }
    }

    public void GC_Get_Club_BossRanking(MsgReader reader)
    {
        GC_Get_Club_BossRanking_Msg msg = new GC_Get_Club_BossRanking_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubbossGCHandler.GC_Get_Club_BossRanking(msg);
        }
    }

    public void GC_ClubBoss_Buy_BattleCount(MsgReader reader)
    {
        GC_ClubBoss_Buy_BattleCount_Msg msg = new GC_ClubBoss_Buy_BattleCount_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubbossGCHandler.GC_ClubBoss_Buy_BattleCount(msg);
        }
    }

    public void GC_ClubBoss_battle(MsgReader reader)
    {
        GC_ClubBoss_battle_Msg msg = new GC_ClubBoss_battle_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubbossGCHandler.GC_ClubBoss_battle(msg);
        }
    }

    public void GC_ClubBoss_battle_reward(MsgReader reader)
    {
        GC_ClubBoss_battle_reward_Msg msg = new GC_ClubBoss_battle_reward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // The battle reward is handled apart from the battle reply, each with its own message
            // type, message class and handler.
            ClubbossGCHandler.GC_ClubBoss_battle_reward(msg);
        }
    }

    public void GC_ClubBoss_Show_BagInfo_List(MsgReader reader)
    {
        GC_ClubBoss_Show_BagInfo_List_Msg msg = new GC_ClubBoss_Show_BagInfo_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubbossGCHandler.GC_ClubBoss_Show_BagInfo_List(msg);
        }
    }

    public void GC_ClubBoss_Send_Item(MsgReader reader)
    {
        GC_ClubBoss_Send_Item_Msg msg = new GC_ClubBoss_Send_Item_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // A rejected send reply is dropped here like the others; no item state is touched
            // before the handler runs.
            ClubbossGCHandler.GC_ClubBoss_Send_Item(msg);
        }
    }

    public void GC_ClubBoss_Lv_Reward_List(MsgReader reader)
    {
        GC_ClubBoss_Lv_Reward_List_Msg msg = new GC_ClubBoss_Lv_Reward_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubbossGCHandler.GC_ClubBoss_Lv_Reward_List(msg);
        }
    }

    public void GC_Get_ClubBoss_Lv_Reward(MsgReader reader)
    {
        GC_Get_ClubBoss_Lv_Reward_Msg msg = new GC_Get_ClubBoss_Lv_Reward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubbossGCHandler.GC_Get_ClubBoss_Lv_Reward(msg);
        }
    }

    public void GC_Show_Club_Boss_Rank(MsgReader reader)
    {
        // Rank display and ranking (GC_Get_Club_BossRanking) are distinct message types, each with
        // its own message class and handler method.
        GC_Show_Club_Boss_Rank_Msg msg = new GC_Show_Club_Boss_Rank_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubbossGCHandler.GC_Show_Club_Boss_Rank(msg);
        }
    }
}
