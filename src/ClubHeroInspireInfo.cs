/// <summary>
/// Serializes a role key with an inspire count and an optional trailing byte block, reading and
/// writing the three parts in the same order.
/// </summary>
public class ClubHeroInspireInfo
{
    public long rolekey;
    public int inspireCount;
    public short optionalSize;
    public byte[] optionalData;

    public ClubHeroInspireInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        rolekey = reader.readLong();
        inspireCount = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(rolekey);
        writer.writeInt(inspireCount);
        // Writes a zero size unless optionalSize is nonzero and equals the array length.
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
