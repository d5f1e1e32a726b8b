/*
 * Pools MsgWriter instances. ObtainWriter reuses a queued writer or creates one, initializing it
 * with the message id either way, and RecycleWriter puts it back for a later call.
 */
using System.Collections.Generic;

public class CGMessage { 
    private static Queue<MsgWriter> writerQueue = new Queue<MsgWriter>();
    public static MsgWriter msgWriter;

    public static MsgWriter ObtainWriter(short msgID) {
        MsgWriter writer;
        if (writerQueue.Count > 0) {
            writer = writerQueue.Dequeue();
        } else {
            writer = new MsgWriter();
        }
        writer.Init(msgID);
        return writer;
    }

    public static void RecycleWriter(MsgWriter writer) {
        writerQueue.Enqueue(writer);
    }
}
