// Stand-in for the game's servers: the role's profile beyond loading and naming (RoleArea): the head icon, a hero
// picture of a hero the role owns, and binding a guest's role to an account the guest has just registered.
namespace ServerStandIn
{
    public class RoleProfileArea : Area
    {
        public const int NotOwnedIcon = -3001, BindRefused = -3002;

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Change_HeadIcon, call =>
            {
                int picture = call.Reader.readInt();
                RoleState role = call.Role;
                bool owned = role.Heroes != null && role.Heroes.Exists(h => Goods.Int(Goods.Row("HeroTemplateVODataCenter", "heroID", h.heroId), "piture") == picture);
                call.Reply(NetMessageType.GC_Change_HeadIcon, new GC_Change_HeadIcon_Msg { feedback = owned ? 1000 : NotOwnedIcon }.Write);
                if (!owned) return;
                role.Image = picture;
                call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = role.InfoBean() }.Write);
            });
            // The account (its passport id and code, as the login server gave them) takes the guest's role; this session goes on.
            server.On(NetMessageType.CG_Role_Bind, call =>
            {
                User account = server.FindUser(call.Reader.readLong());
                string code = call.Reader.readUTF();
                bool ok = call.User.Guest && account != null && account != call.User && !account.Guest && account.Code == code && account.Role == null;
                if (ok) account.Role = call.Role;
                call.Reply(NetMessageType.GC_Role_Bind, new GC_Role_Bind_Msg { feedback = ok ? 1000 : BindRefused }.Write);
            });
        }
    }
}
