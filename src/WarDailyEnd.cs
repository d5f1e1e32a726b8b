/// <summary>
/// End of a daily instance fight: the instance id and its result value (a kill score, or the
/// target's hp in ten-thousandths).
/// </summary>
public class WarDailyEnd
{
    public int warDailyId;
    public int warDailyValue;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        warDailyId = reader.readInt();
        warDailyValue = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(warDailyId);
        writer.writeInt(warDailyValue);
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
