/// <summary>
/// Serializes one role's summary, a long key, a name and four ints, reading and writing the fields
/// in identical order followed by an optional length-prefixed byte block.
/// </summary>
public class ClubDiceRoleBean
{
    public long roleKey;
    public string roleName;
    public int roleLevel;
    public int roleVip;
    public int image;
    public int roleImageCount;
    public short optionalSize;
    public byte[] optionalData;

    public ClubDiceRoleBean()
    {
    }

    public void Read(MsgReader reader)
    {
        roleKey = reader.readLong();
        roleName = reader.readUTF();
        roleLevel = reader.readInt();
        roleVip = reader.readInt();
        image = reader.readInt();
        roleImageCount = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(roleKey);
        writer.writeUTF(roleName);
        writer.writeInt(roleLevel);
        writer.writeInt(roleVip);
        writer.writeInt(image);
        writer.writeInt(roleImageCount);
        // The block is written only when optionalSize is nonzero and equals the array length;
        // otherwise a lone zero keeps the stream readable, e.g. size 4 with a null array writes
        // just 0.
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
