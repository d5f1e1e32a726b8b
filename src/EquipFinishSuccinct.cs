/// <summary>
/// Serializes a long key, four current-value ints and a grade int, then an optional byte block; its
/// wire shape matches EquipCurSuccinct, with only the meaning of the last int differing.
/// </summary>
public class EquipFinishSuccinct
{
    public long key;
    public int curValue1;
    public int curValue2;
    public int curValue3;
    public int curValue4;
    public int grade;
    public short optionalSize;
    public byte[] optionalData;

    public EquipFinishSuccinct()
    {
    }

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        curValue1 = reader.readInt();
        curValue2 = reader.readInt();
        curValue3 = reader.readInt();
        curValue4 = reader.readInt();
        grade = reader.readInt();
        // A positive size reads that many bytes into optionalData; zero or negative reads none.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(key);
        writer.writeInt(curValue1);
        writer.writeInt(curValue2);
        writer.writeInt(curValue3);
        writer.writeInt(curValue4);
        writer.writeInt(grade);
        // Any disagreement between size and array gives a lone zero on the wire.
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
