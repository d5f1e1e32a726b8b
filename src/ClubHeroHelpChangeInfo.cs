/// <summary>
/// Serializes a small change record, a role key, a castle id and a completion int, plus an optional
/// length-prefixed byte block, with Read and Write in matching order.
/// </summary>
public class ClubHeroHelpChangeInfo
{
    public long rolekey;
    public int castleId;
    public int isComplete;
    public short optionalSize;
    public byte[] optionalData;

    public ClubHeroHelpChangeInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        rolekey = reader.readLong();
        castleId = reader.readInt();
        // isComplete is a full int on the wire, not a byte, unlike the flag fields in
        // ClubCastleInfo.
        isComplete = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(rolekey);
        writer.writeInt(castleId);
        writer.writeInt(isComplete);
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
