// Stand-in for the game's servers: one CG message of a /hr request; its body is read with Reader (a CG_*_Msg's Read),
// and each reply, a GC_*_Msg's Write, is framed into the answer with Reply.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace ServerStandIn
{
    public class Call
    {
        public readonly StandIn Server;
        public readonly User User;
        public readonly MsgReader Reader;
        public readonly List<string> Sent = new List<string>();
        readonly MemoryStream answer;

        public Call(StandIn server, User user, byte[] body, MemoryStream answer)
        {
            Server = server;
            User = user;
            Reader = new MsgReader(body);
            this.answer = answer;
        }

        public RoleState Role => User.Role;

        public void Reply(short gcId, Action<MsgWriter> write)
        {
            MsgWriter writer = new MsgWriter();
            write(writer);
            byte[] head = new byte[6];
            BinaryPrimitives.WriteInt16BigEndian(head, gcId);
            BinaryPrimitives.WriteInt32BigEndian(head.AsSpan(2), (int)writer.ms.Length);
            answer.Write(head, 0, head.Length);
            writer.ms.WriteTo(answer);
            Sent.Add(StandIn.Name(gcId));
        }
    }
}
