// Stand-in for the game's servers: the world chat (horn messages: a role's free ones of the day first, then a horn from
// its bag) and the broadcast pool. Each answer to a role carries what it has not been sent yet of both; loading sends
// the day's free messages and the chat so far.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public class BroadcastArea : Area
    {
        public const int ChatNotOpen = -3010, BadContent = -3011, NoHorn = -3012, NoClub = -3013;

        public override void Register(StandIn server)
        {
            // A client logging in has no chat yet: the chat kept (the last useHornCount messages) is sent again.
            server.Loading.Add(call => { call.Role.ChatSent = 0; Chat(call); });
            server.On(NetMessageType.CG_Get_FreeTime, Chat);
            server.On(NetMessageType.CG_Get_SystemBroadcastList, call =>
            {
                RoleState role = call.Role;
                GC_Get_SystemBroadcastList_Msg list = new GC_Get_SystemBroadcastList_Msg { feedback = 1000 };
                long now = StandIn.Now.ToUnixTimeMilliseconds();
                lock (BroadcastState.Pool)
                {
                    for (; role.BroadcastsSent < BroadcastState.Pool.Count; role.BroadcastsSent++)
                        if (BroadcastState.Pool[role.BroadcastsSent].invalidtime > now) list.systemBroadcastList.Add(BroadcastState.Pool[role.BroadcastsSent]);
                }
                call.Reply(NetMessageType.GC_Get_SystemBroadcastList, list.Write);
                if (role.ChatSent < BroadcastState.Chat.Count) Chat(call);
            });
            server.On(NetMessageType.CG_Send_WorldOut, call =>
            {
                int type = call.Reader.readInt();
                string content = call.Reader.readUTF().Trim();
                RoleState role = call.Role;
                Dictionary<string, string> constant = Tables.Rows("constantTemplateVODataCenter")[0];
                int max = Goods.Int(constant, type == (int)EmTalkMsgType.Club ? "cluboutmax" : "worldoutmax");
                int feedback = role.Lv < Goods.Int(constant, "hornbanlevel") ? ChatNotOpen
                    : content.Length == 0 || MUtils.GetCharactorCount(content) > max * 2 ? BadContent
                    : type == (int)EmTalkMsgType.Club ? NoClub
                    : role.FreeTalks() == 0 && role.ItemCount(Goods.Int(constant, "worldoutid")) == 0 ? NoHorn : 1000;
                call.Reply(NetMessageType.GC_Send_WorldOut, new GC_Send_WorldOut_Msg { feedback = feedback }.Write);
                if (feedback != 1000) return;
                if (role.FreeTalks() > 0) role.FreeTalksUsed++;
                else Goods.Give(call, (int)EItemType.NormalItem, Goods.Int(constant, "worldoutid"), -1);
                lock (BroadcastState.Chat)
                    BroadcastState.Chat.Add(new WorldOut { uid = role.Key, name = role.Name, vip = role.VipLv, image = role.Image, content = content, msgtype = type });
                Chat(call);
            });
        }

        // The day's free messages left and the world chat the role has not been sent.
        static void Chat(Call call)
        {
            RoleState role = call.Role;
            GC_WorldOut_Content_Msg content = new GC_WorldOut_Content_Msg { feedback = 1000, freeTime = role.FreeTalks() };
            lock (BroadcastState.Chat)
            {
                int keep = Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "useHornCount");
                role.ChatSent = Math.Max(role.ChatSent, BroadcastState.Chat.Count - keep);
                content.worldOutList.AddRange(BroadcastState.Chat.GetRange(role.ChatSent, BroadcastState.Chat.Count - role.ChatSent));
                role.ChatSent = BroadcastState.Chat.Count;
            }
            call.Reply(NetMessageType.GC_WorldOut_Content, content.Write);
        }
    }
}
