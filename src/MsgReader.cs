using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

/// <summary>
/// Reads one message body: numbers big-endian, a string as an unsigned 16-bit byte length and its
/// UTF-8 bytes. Reading always starts at the beginning of what ms holds; reading past its end
/// throws EndOfStreamException.
/// </summary>
public class MsgReader
{
    public MemoryStream ms = new MemoryStream();
    private int position = 0;

    public MsgReader(byte[] buff)
    {
        ms.Write(buff, 0, buff.Length);
    }

    public void ClearStream()
    {
        ms.SetLength(0);
        position = 0;
    }

    private ReadOnlySpan<byte> Take(int count)
    {
        if (count < 0 || position + count > ms.Length)
        {
            throw new EndOfStreamException();
        }
        ReadOnlySpan<byte> bytes = new ReadOnlySpan<byte>(ms.GetBuffer(), position, count);
        position += count;
        return bytes;
    }

    public int readInt()
    {
        return BinaryPrimitives.ReadInt32BigEndian(Take(4));
    }

    public short readShort()
    {
        return BinaryPrimitives.ReadInt16BigEndian(Take(2));
    }

    public long readLong()
    {
        return BinaryPrimitives.ReadInt64BigEndian(Take(8));
    }

    public byte readByte()
    {
        return Take(1)[0];
    }

    public byte[] readBytes(short count)
    {
        return Take(count).ToArray();
    }

    public string readUTF()
    {
        int length = (ushort)readShort();
        return Encoding.UTF8.GetString(Take(length));
    }
}
