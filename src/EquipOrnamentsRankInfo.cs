/// <summary>
/// Extends RankInfo with a score and two more ints: Read and Write first hand the stream to the
/// base class, then handle these three ints and an optional byte block.
/// </summary>
public class EquipOrnamentsRankInfo : RankInfo
{
    public int score;
    public int orange;
    public int purple;
    public short optionalSize;
    public byte[] optionalData;

    public EquipOrnamentsRankInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        // Base fields come first on the wire, so this call must stay ahead of the subclass fields
        // in both Read and Write.
        base.Read(reader);
        score = reader.readInt();
        orange = reader.readInt();
        purple = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        base.Write(writer);
        writer.writeInt(score);
        writer.writeInt(orange);
        writer.writeInt(purple);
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
