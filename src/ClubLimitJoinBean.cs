/// <summary>
/// Serializes three short join limits and an optional byte block; ClubInfoBean embeds it, so any
/// change in its layout shifts every field that follows it there.
/// </summary>
public class ClubLimitJoinBean
{
    public short limitCond;
    public short limitLv;
    public short limitVip;
    public short optionalSize;
    public byte[] optionalData;

    public ClubLimitJoinBean()
    {
    }

    public void Read(MsgReader reader)
    {
        limitCond = reader.readShort();
        limitLv = reader.readShort();
        limitVip = reader.readShort();
        // Only a positive size reads bytes, so a zero-size bean takes exactly four shorts on the
        // wire.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeShort(limitCond);
        writer.writeShort(limitLv);
        writer.writeShort(limitVip);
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
