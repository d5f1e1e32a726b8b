/// <summary>
/// The player's skill casts in a battle: ct/cs tapped casts tried/succeeded, dt/ds dragged casts
/// tried/succeeded.
/// </summary>
public class WarReportUser
{
    public int ct;
    public int cs;
    public int dt;
    public int ds;

    public void Read(MsgReader reader)
    {
        ct = reader.readInt();
        cs = reader.readInt();
        dt = reader.readInt();
        ds = reader.readInt();
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(ct);
        writer.writeInt(cs);
        writer.writeInt(dt);
        writer.writeInt(ds);
    }
}
