/// <summary>
/// Serializes one gift entry, a long key and three ints around one name string, plus an optional
/// byte block, in the same order for Read and Write.
/// </summary>
public class ClubGiftInfoBean
{
    public long giftKey;
    public int giftId;
    public int useNum;
    public string MaxRoleName;
    public int isGet;
    public short optionalSize;
    public byte[] optionalData;

    public ClubGiftInfoBean()
    {
    }

    public void Read(MsgReader reader)
    {
        giftKey = reader.readLong();
        giftId = reader.readInt();
        useNum = reader.readInt();
        // The string sits between ints, so Read and Write must keep it in this exact slot or every
        // later field is misread.
        MaxRoleName = reader.readUTF();
        isGet = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(giftKey);
        writer.writeInt(giftId);
        writer.writeInt(useNum);
        writer.writeUTF(MaxRoleName);
        writer.writeInt(isGet);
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
