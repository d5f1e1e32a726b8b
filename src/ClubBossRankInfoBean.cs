/// <summary>
/// Holds one ranked club entry with its id, rank, names, levels, boss level, damage total and
/// member count, and serializes it field by field; Read and Write walk the same order so both sides
/// stay aligned on a stream that carries no field tags.
/// </summary>
public class ClubBossRankInfoBean
{
    public int id;
    public short rank;
    public string clubName;
    public short lv;
    public string leadName;
    public int bossLv;
    public int hurt;
    public int leadVip;
    public int memberNum;
    public short optionalSize;
    public byte[] optionalData;

    public ClubBossRankInfoBean()
    {
    }

    public void Read(MsgReader reader)
    {
        id = reader.readInt();
        rank = reader.readShort();
        clubName = reader.readUTF();
        lv = reader.readShort();
        leadName = reader.readUTF();
        bossLv = reader.readInt();
        hurt = reader.readInt();
        leadVip = reader.readInt();
        memberNum = reader.readInt();
        // A size of zero or below reads no bytes and leaves optionalData as it was.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(id);
        writer.writeShort(rank);
        writer.writeUTF(clubName);
        writer.writeShort(lv);
        writer.writeUTF(leadName);
        writer.writeInt(bossLv);
        writer.writeInt(hurt);
        writer.writeInt(leadVip);
        writer.writeInt(memberNum);
        // Any mismatch between optionalSize and the array length sends just a zero size, so the
        // reader never consumes bytes that were not written.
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
