/// <summary>
/// Moves one item record, a long key with an item id and a count, through a MsgReader or MsgWriter
/// in a fixed field order, followed by an optional length-prefixed byte block that Write emits only
/// when its declared size matches the array.
/// </summary>
public class ClubBossItem
{
    public long key;
    public int itemId;
    public int count;
    public short optionalSize;
    public byte[] optionalData;

    public ClubBossItem()
    {
    }

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        itemId = reader.readInt();
        count = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(key);
        writer.writeInt(itemId);
        writer.writeInt(count);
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
