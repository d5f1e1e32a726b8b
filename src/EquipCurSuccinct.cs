/// <summary>
/// Serializes a long key, four value ints and a times count, then an optional byte block, with
/// Write emitting exactly the sequence Read consumes.
/// </summary>
public class EquipCurSuccinct
{
    public long key;
    public int value1;
    public int value2;
    public int value3;
    public int value4;
    public int succinctTimes;
    public short optionalSize;
    public byte[] optionalData;

    public EquipCurSuccinct()
    {
    }

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        // The four values are positional with no count prefix, so both sides must agree there are
        // exactly four.
        value1 = reader.readInt();
        value2 = reader.readInt();
        value3 = reader.readInt();
        value4 = reader.readInt();
        succinctTimes = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(key);
        writer.writeInt(value1);
        writer.writeInt(value2);
        writer.writeInt(value3);
        writer.writeInt(value4);
        writer.writeInt(succinctTimes);
        // Mismatched optionalSize and array write only a zero size.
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
