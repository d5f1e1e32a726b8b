/*
 * Collects one outgoing message body in a MemoryStream and passes the whole writer to NetService
 * for sending. Init sets the message id and empties the stream, and the write methods then append
 * values in call order, with integers big-endian. Because Init resets the stream rather than
 * replacing it, one writer can be reused across messages.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

/// <summary>
/// Writes one request body in the form MsgReader reads, and hands it to NetService.
/// </summary>
public class MsgWriter
{
    public MemoryStream ms = new MemoryStream();
    public short messageID;
    public int serialID;
    public int sendTimes;
    /// <summary>
    /// Server time (SystemDataCenter.Now) of the last send, in milliseconds.
    /// </summary>
    public long sendTimeOnserverTime;

    public void Init(short msgID)
    {
        messageID = msgID;
        ms.SetLength(0);
    }

    public void writeInt(int value)
    {
        Span<byte> bytes = stackalloc byte[4];
        // Big-endian, so the value 1 is written as 00 00 00 01.
        BinaryPrimitives.WriteInt32BigEndian(bytes, value);
        ms.Write(bytes);
    }

    public void writeShort(short value)
    {
        Span<byte> bytes = stackalloc byte[2];
        BinaryPrimitives.WriteInt16BigEndian(bytes, value);
        ms.Write(bytes);
    }

    public void writeLong(long value)
    {
        Span<byte> bytes = stackalloc byte[8];
        BinaryPrimitives.WriteInt64BigEndian(bytes, value);
        ms.Write(bytes);
    }

    public void writeByte(byte value)
    {
        ms.WriteByte(value);
    }

    public void writeBytes(byte[] value)
    {
        ms.Write(value, 0, value.Length);
    }

    public void writeUTF(string value)
    {
        // A null string is sent like an empty one. The short prefix counts UTF-8 bytes, not
        // characters, so "é" is prefixed with 2, not 1.
        byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
        writeShort((short)bytes.Length);
        ms.Write(bytes, 0, bytes.Length);
    }

    public void SendPackage(bool needWait)
    {
        NetService.instance.SendPackage(this, needWait);
    }
}
