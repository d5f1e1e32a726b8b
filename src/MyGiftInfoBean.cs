/// <summary>
/// One line of the own club red packet log: who sent it and what was got from it.
/// </summary>
public class MyGiftInfoBean
{
    /// <summary>
    /// Reads and writes one red packet log line field by field in a fixed order: name, item type,
    /// id, count, then a short length and that many optional bytes. Read and Write must keep this
    /// order, since nothing else marks where a field starts.
    /// </summary>
    public string giftRoleName;
    public int itemType;
    public int itemId;
    public int itemCount;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        giftRoleName = reader.readUTF();
        itemType = reader.readInt();
        itemId = reader.readInt();
        itemCount = reader.readInt();
        optionalSize = reader.readShort();
        // A size of zero or less reads no bytes and leaves optionalData as it was.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeUTF(giftRoleName);
        writer.writeInt(itemType);
        writer.writeInt(itemId);
        writer.writeInt(itemCount);
        // Absent or mismatched optional bytes are written as length 0, so the written length
        // always matches the bytes that follow.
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
