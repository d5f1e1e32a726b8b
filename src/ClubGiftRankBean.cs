/// <summary>
/// Serializes one gift ranking row, a long uid and a name string among six ints, plus an optional
/// trailing byte block, with Write reproducing the exact sequence Read consumes.
/// </summary>
public class ClubGiftRankBean
{
    public long uid;
    public int rank;
    public int headIcon;
    public string roleName;
    public int roleLv;
    public int roleVipLv;
    public int giftNum;
    public int diamondNum;
    public short optionalSize;
    public byte[] optionalData;

    public ClubGiftRankBean()
    {
    }

    public void Read(MsgReader reader)
    {
        uid = reader.readLong();
        rank = reader.readInt();
        headIcon = reader.readInt();
        roleName = reader.readUTF();
        roleLv = reader.readInt();
        roleVipLv = reader.readInt();
        giftNum = reader.readInt();
        diamondNum = reader.readInt();
        // A positive size reads that many bytes, e.g. 5 reads five; a negative size reads none and
        // later makes Write send 0, since no array length can equal it.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(uid);
        writer.writeInt(rank);
        writer.writeInt(headIcon);
        writer.writeUTF(roleName);
        writer.writeInt(roleLv);
        writer.writeInt(roleVipLv);
        writer.writeInt(giftNum);
        writer.writeInt(diamondNum);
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
