/// <summary>
/// Serializes one club ranking row, ints and a club name string, in a fixed order, with Read
/// consuming exactly what Write produces plus an optional trailing byte block.
/// </summary>
public class ClubDiceRankBean
{
    public int rank;
    public int clubId;
    public string clubName;
    public int clubLevel;
    public int clubImageCount;
    public short optionalSize;
    public byte[] optionalData;

    public ClubDiceRankBean()
    {
    }

    public void Read(MsgReader reader)
    {
        rank = reader.readInt();
        clubId = reader.readInt();
        clubName = reader.readUTF();
        clubLevel = reader.readInt();
        clubImageCount = reader.readInt();
        // optionalSize is read as a signed short, so only 1 to 32767 bytes can follow; zero or a
        // negative value reads none.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(rank);
        writer.writeInt(clubId);
        writer.writeUTF(clubName);
        writer.writeInt(clubLevel);
        writer.writeInt(clubImageCount);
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
