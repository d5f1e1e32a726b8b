/// <summary>
/// Serializes one bag equipment entry, a long key, equip id, level, a long hero key and price, plus
/// an optional byte block, reading and writing in the same order.
/// </summary>
public class EquipBagInfo
{
    public long key;
    public int equipId;
    public int lv;
    public long heroKey;
    public int price;
    public short optionalSize;
    public byte[] optionalData;

    public EquipBagInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        equipId = reader.readInt();
        lv = reader.readInt();
        // heroKey is a long between ints, so its reader and writer calls must stay long-sized to
        // keep later fields aligned.
        heroKey = reader.readLong();
        price = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(key);
        writer.writeInt(equipId);
        writer.writeInt(lv);
        writer.writeLong(heroKey);
        writer.writeInt(price);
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
