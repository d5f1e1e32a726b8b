// Stand-in for the game's servers: month cards. A card bought (ChargeArea) runs 30 days (7 for a week card); each day
// it runs the role takes its monthCardDailyGet diamonds once.
namespace ServerStandIn
{
    public class MonthCardArea : Area
    {
        public const int CannotGet = -4603;

        public override void Register(StandIn server)
        {
            server.Loading.Add(call =>
            {
                GC_Show_MonthCard_Info_Msg cards = new GC_Show_MonthCard_Info_Msg { feedback = 1000 };
                foreach (System.Collections.Generic.KeyValuePair<int, MonthCard> card in call.Role.MonthCards) cards.monthCardList.Add(card.Value.Info(card.Key));
                call.Reply(NetMessageType.GC_Show_MonthCard_Info, cards.Write);
            });
            server.On(NetMessageType.CG_Get_MonthCard, call =>
            {
                System.Collections.Generic.Dictionary<string, string> pack = Goods.Row("ChargeTemplateVODataCenter", "ID", call.Reader.readInt());
                int statusId = Goods.Int(pack, "statusID");
                if (!call.Role.MonthCards.TryGetValue(statusId, out MonthCard card) || card.Info(statusId).status != (int)EmMonthCardStatus.NOT_GET)
                {
                    Goods.Refuse(call, CannotGet);
                    return;
                }
                card.Taken = RoleState.Today;
                TaskArea.Give(call, new System.Collections.Generic.List<RewardData> { new RewardData { rewardKind = (int)EItemType.Diamond, rewardCount = Goods.Int(pack, "monthCardDailyGet") } });
                call.Reply(NetMessageType.GC_Update_MonthCard_Info, new GC_Update_MonthCard_Info_Msg { feedback = 1000, monthCardList = card.Info(statusId) }.Write);
            });
        }
    }
}
