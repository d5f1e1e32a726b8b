// Stand-in for the game's servers: what the mail server keeps of a role: its mails (status 1 unread, 2 read, 3 the
// attachment taken), newest first; null until the mail server first sees the role.
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public List<Email> Mails;
    }
}
