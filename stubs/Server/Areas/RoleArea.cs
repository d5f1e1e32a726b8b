// Stand-in for the game's servers: loading the role (a new one on a user's first load), entering the game, and naming
// the role (the first naming is free; a later one costs the diamonds of PlayerRenameTemplateVO's row of the namings
// done, and none is left past its last row).
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public class RoleArea : Area
    {
        // A guide step past the newbie waves and every guide group: the beginners' guide is done.
        const int GuideDone = 9999;
        const int RenamesUsedUp = -1301, DiamondNotEnough = -4604;
        static readonly string[] family = { "Zhao", "Qian", "Sun", "Li", "Zhou", "Wu", "Zheng", "Wang", "Feng", "Chen" };
        static readonly string[] given = { "Yun", "Fei", "Liang", "Chao", "Ning", "Ping", "Xuan", "Heng", "Ming", "Ze" };
        readonly HashSet<string> names = new HashSet<string>();
        readonly Random random = new Random();

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Loading_Role, call =>
            {
                User user = call.User;
                if (user.Role == null)
                {
                    user.Role = new RoleState
                    {
                        Key = 1000000 + user.Id,
                        Image = int.Parse(Tables.Rows("constantTemplateVODataCenter")[0]["initroleicon"]),
                        CreateTime = StandIn.Now.ToUnixTimeMilliseconds(),
                        GuideStep = server.GuideFinished ? GuideDone : 0
                    };
                }
                RoleState role = call.Role;
                call.Reply(NetMessageType.GC_Loading_Role, new GC_Loading_Role_Msg { feedback = 1000, roleInfoBean = role.InfoBean(), roleResBean = role.ResBean(), roleWarBean = role.WarBean() }.Write);
                if (role.New) call.Reply(NetMessageType.GC_FirstLogin, new GC_FirstLogin_Msg { feedback = 1000 }.Write);
                role.New = false;
                call.Reply(NetMessageType.GC_Load_Newguide, new GC_Load_Newguide_Msg { feedback = 1000, step = role.GuideStep, detailedStep = role.GuideDetailedStep }.Write);
                GC_Load_OpenFunction_Msg open = new GC_Load_OpenFunction_Msg { feedback = 1000 };
                foreach (int id in role.OpenFunctions()) open.openFunctionList.Add(new OpenFunctionBean { openFunctionId = id });
                call.Reply(NetMessageType.GC_Load_OpenFunction, open.Write);
                foreach (Action<Call> load in server.Loading) load(call);
                call.Reply(NetMessageType.GC_Enter_Game, new GC_Enter_Game_Msg { feedback = 1000, newWaveStatus = role.GuideStep > NewguideArea.Group ? 1 : 0 }.Write);
            });
            // A name no role has, for the role to take or change.
            server.On(NetMessageType.CG_ReFreshname, call =>
            {
                string name;
                do name = family[random.Next(family.Length)] + " " + given[random.Next(given.Length)] + random.Next(10, 100);
                while (names.Contains(name));
                call.Reply(NetMessageType.GC_ReFreshname, new GC_ReFreshname_Msg { feedback = 1000, name = name }.Write);
            });
            server.On(NetMessageType.CG_Rename, call =>
            {
                CG_Rename_Msg msg = new CG_Rename_Msg();
                msg.Read(call.Reader);
                RoleState role = call.Role;
                if (role.RenameCount > 0)
                {
                    Dictionary<string, string> price = Goods.Row("PlayerRenameTemplateVODataCenter", "num", role.RenameCount);
                    if (price == null) { Goods.Refuse(call, RenamesUsedUp); return; }
                    if (!Goods.Pay(call, (int)EItemType.Diamond, 0, Goods.Int(price, "cost"))) { Goods.Refuse(call, DiamondNotEnough); return; }
                }
                role.RenameCount++;
                names.Remove(role.Name);
                names.Add(msg.name);
                role.Name = msg.name;
                call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = role.InfoBean() }.Write);
                call.Reply(NetMessageType.GC_Rename, new GC_Rename_Msg { feedback = 1000, name = msg.name }.Write);
            });
        }
    }
}
