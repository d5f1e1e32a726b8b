/// <summary>
/// Serializes one bet, a long uid with a type and a count, plus an optional byte block;
/// ContestRoleInfo holds a counted list of these inside its own layout.
/// </summary>
public class ContestBetting
{
    public long bettingUid;
    public int bettype;
    public int bettingCount;
    public short optionalSize;
    public byte[] optionalData;

    public ContestBetting()
    {
    }

    public void Read(MsgReader reader)
    {
        bettingUid = reader.readLong();
        bettype = reader.readInt();
        bettingCount = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(bettingUid);
        writer.writeInt(bettype);
        writer.writeInt(bettingCount);
        // Writes a lone zero size unless the size is nonzero and matches the array.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
