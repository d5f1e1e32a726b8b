/// <summary>
/// Serializes a group number with a long count and an optional byte block, with Read and Write
/// using the same order.
/// </summary>
public class ContestTeamGroup
{
    public int teamGroup;
    public long teamGroupCount;
    public short optionalSize;
    public byte[] optionalData;

    public ContestTeamGroup()
    {
    }

    public void Read(MsgReader reader)
    {
        teamGroup = reader.readInt();
        teamGroupCount = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(teamGroup);
        writer.writeLong(teamGroupCount);
        // A zero size is written whenever optionalSize is zero or disagrees with the array's
        // length, e.g. size 2 with a 3-byte array.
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
