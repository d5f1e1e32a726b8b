/*
 * Serializes a chapter id followed by a counted list of gift records and an optional byte block;
 * each gift reads and writes itself on the shared stream.
 */
using System.Collections.Generic;

public class EliteWaveGiftInfo
{
    public int chapterId;
    public List<GiftInfo> giftInfoList = new List<GiftInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public EliteWaveGiftInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        chapterId = reader.readInt();
        {
            var _n_i=0;
            // Read appends this many new gifts to whatever the list already holds; a count of zero
            // or less adds none.
            var _n=reader.readInt();
            for(;_n_i<_n;_n_i++)
            {
                var _new_s = new GiftInfo();
                _new_s.Read(reader);
                giftInfoList.Add(_new_s);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(chapterId);
        {
            var _n_i=0;
            // Write sends the list's current count, so an empty list produces a single zero and no
            // records.
            var _n=giftInfoList.Count;
            writer.writeInt(_n);
            for(;_n_i<_n;_n_i++)
            {
                giftInfoList[_n_i].Write(writer);
            }
        }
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
