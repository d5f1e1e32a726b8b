// Stand-in for the game's servers: the login server's guest, register, login and find-password scripts, and the game
// server's checkLogin. A device or an account gets a new user id once and keeps it while the server runs; the answers
// carry the codes of EmErrorNotice that LoginManager reads. There is no SMS service and no phone is kept for an account,
// so the find-password script answers an existing account as bound to another phone: never a success.
using System.Collections.Generic;

namespace ServerStandIn
{
    public class LoginArea : Area
    {
        readonly Dictionary<string, User> devices = new Dictionary<string, User>();
        readonly Dictionary<string, KeyValuePair<string, User>> accounts = new Dictionary<string, KeyValuePair<string, User>>();

        public override void Register(StandIn server)
        {
            server.Page("newQuickerData.py", page =>
            {
                string device = page["IDFA"];
                if (device.Length == 0) return Code(EmErrorNotice.QUICKER_DEVICEUNIQUEID_CANNOT_NULL);
                if (!devices.TryGetValue(device, out User user)) devices.Add(device, user = server.NewUser(true));
                return LoggedIn(user);
            });
            server.Page("registered.py", page =>
            {
                string name = page["userName"], password = page["passWord"];
                if (name.Length == 0) return Code(EmErrorNotice.REGISTER_USERNAME_CANNOT_NULL);
                if (password.Length == 0) return Code(EmErrorNotice.REGISTER_PASSWORD_CANNOT_NULL);
                if (page["confirmPassWord"].Length == 0) return Code(EmErrorNotice.REGISTER_CONFIRMPASSWORD_CANNOT_NULL);
                if (page["confirmPassWord"] != password) return Code(EmErrorNotice.REGISTER_CONFIRMPASSWORD_DIFFERENT);
                if (accounts.ContainsKey(name)) return Code(EmErrorNotice.REGISTER_USENAME_USED);
                User user = server.NewUser(false);
                accounts.Add(name, new KeyValuePair<string, User>(password, user));
                return LoggedIn(user);
            });
            server.Page("login.py", page =>
            {
                string name = page["userName"], password = page["passWord"];
                if (name.Length == 0) return Code(EmErrorNotice.LOGIN_USERNAME_CANNOT_NULL);
                if (password.Length == 0) return Code(EmErrorNotice.LOGIN_PASSWORD_CANNOT_NULL);
                if (!accounts.TryGetValue(name, out KeyValuePair<string, User> account) || account.Key != password) return Code(EmErrorNotice.LOGIN_PASSWORD_ERROR);
                return LoggedIn(account.Value);
            });
            server.Page("findPassWord.py", page =>
            {
                if (page["userName"].Length == 0) return Code(EmErrorNotice.FINDPASSWORD_USERNAME_CANNOT_NULL);
                if (page["bindPhone"].Length == 0) return Code(EmErrorNotice.FINDPASSWORD_BINDPHONE_CANNOT_NULL);
                if (!accounts.ContainsKey(page["userName"])) return Code(EmErrorNotice.FINDPASSWORD_USER_ISNULL);
                return Code(EmErrorNotice.FINDPASSWORD_HASBIND_OTHERPHONE);
            });
            // 0&_&_&guest&unique id&compress&encode: bodies are neither compressed nor encoded.
            server.Page("checkLogin", page =>
            {
                User user = long.TryParse(page["uid"], out long id) ? server.FindUser(id) : null;
                if (user == null || user.Code != page["usercode"]) return Code(EmErrorNotice.PLATFORM_FAIL);
                return Code(EmErrorNotice.LOGIN_SUCC) + "&_&_&" + (user.Guest ? 1 : 0) + "&" + user.Id + "&0&0";
            });
        }

        static string Code(EmErrorNotice code) => ((int)code).ToString();

        // 0&user id&user code, then server|name|level|head icon of each server the user has a role on.
        static string LoggedIn(User user)
        {
            string text = Code(EmErrorNotice.LOGIN_SUCC) + "&" + user.Id + "&" + user.Code;
            if (user.Role != null) text += "&" + CenterArea.ServerId + "|" + user.Role.Name + "|" + user.Role.Lv + "|" + user.Role.Image;
            return text;
        }
    }
}
