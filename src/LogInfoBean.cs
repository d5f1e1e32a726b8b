/*
 * Reads and writes one club log entry: the time, the template id, an int count of UTF strings,
 * then the optional block, in the same order both ways.
 */
using System.Collections.Generic;

/// <summary>
/// One club log line: its time in milliseconds since 1970, its ClubLogTemplateVO id and the
/// parameters of that template's text.
/// </summary>
public class LogInfoBean
{
    public long logTime;
    public int modelId;
    public List<string> parameterList = new List<string>();
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        logTime = reader.readLong();
        modelId = reader.readInt();
        // A count of 0 or below reads no strings.
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            // Strings are appended in wire order; a reused object keeps the ones it already held.
            parameterList.Add(reader.readUTF());
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(logTime);
        writer.writeInt(modelId);
        writer.writeInt(parameterList.Count);
        for (int i = 0; i < parameterList.Count; i++)
        {
            writer.writeUTF(parameterList[i]);
        }
        // Optional bytes are written only when optionalSize is nonzero and equals the array
        // length; otherwise a zero length goes out and the bytes are dropped.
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
