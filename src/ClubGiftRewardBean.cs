/// <summary>
/// Serializes one reward record naming a role (uid, icon, levels, name) and an item (type, id,
/// count), followed by an optional byte block, reading and writing the fields in one shared order.
/// </summary>
public class ClubGiftRewardBean
{
    public long uid;
    public int headIcon;
    public int lv;
    public int vipLv;
    public string roleName;
    public int itemType;
    public int itemId;
    public int itemNum;
    public short optionalSize;
    public byte[] optionalData;

    public ClubGiftRewardBean()
    {
    }

    public void Read(MsgReader reader)
    {
        uid = reader.readLong();
        headIcon = reader.readInt();
        lv = reader.readInt();
        vipLv = reader.readInt();
        roleName = reader.readUTF();
        itemType = reader.readInt();
        itemId = reader.readInt();
        itemNum = reader.readInt();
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
        writer.writeInt(lv);
        writer.writeInt(vipLv);
        writer.writeUTF(roleName);
        writer.writeInt(itemType);
        writer.writeInt(itemId);
        writer.writeInt(itemNum);
        // Falls back to a zero size whenever optionalSize and the array disagree, so a reader
        // never expects bytes that Write did not emit.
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
