/// <summary>
/// Serializes one club member row: a long uid, a name, several ints, a long login time, a short
/// online flag and more ints, then an optional byte block. Read and Write list the fields in the
/// same order while mixing widths, so each field's reader call must match its writer call exactly.
/// </summary>
public class ClubMemberInfoBean
{
    public long uid;
    public int headIcon;
    public string roleName;
    public int roleLv;
    public int vipLv;
    public int title;
    public int totalContribute;
    public int yestContribute;
    public long lastLoginTime;
    public short isOnline;
    public int fightPower;
    public int todayContribute;
    public short optionalSize;
    public byte[] optionalData;

    public ClubMemberInfoBean()
    {
    }

    public void Read(MsgReader reader)
    {
        uid = reader.readLong();
        headIcon = reader.readInt();
        roleName = reader.readUTF();
        roleLv = reader.readInt();
        vipLv = reader.readInt();
        title = reader.readInt();
        totalContribute = reader.readInt();
        yestContribute = reader.readInt();
        // lastLoginTime and isOnline use long and short calls while their neighbours use int;
        // changing a field's type means changing both Read and Write.
        lastLoginTime = reader.readLong();
        isOnline = reader.readShort();
        fightPower = reader.readInt();
        todayContribute = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(uid);
        writer.writeInt(headIcon);
        writer.writeUTF(roleName);
        writer.writeInt(roleLv);
        writer.writeInt(vipLv);
        writer.writeInt(title);
        writer.writeInt(totalContribute);
        writer.writeInt(yestContribute);
        writer.writeLong(lastLoginTime);
        writer.writeShort(isOnline);
        writer.writeInt(fightPower);
        writer.writeInt(todayContribute);
        // Mismatched optionalSize and array produce a single zero size and no bytes.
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
