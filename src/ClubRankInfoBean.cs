/// <summary>
/// Serializes one club ranking row in the same layout as ClubBossRankInfoBean except that one exp
/// int takes the place of bossLv and hurt, so the two are not interchangeable on the wire.
/// </summary>
public class ClubRankInfoBean
{
    public int id;
    public short rank;
    public string clubName;
    public short lv;
    public string leadName;
    public int exp;
    public int leadVip;
    public int memberNum;
    public short optionalSize;
    public byte[] optionalData;

    public ClubRankInfoBean()
    {
    }

    public void Read(MsgReader reader)
    {
        id = reader.readInt();
        rank = reader.readShort();
        clubName = reader.readUTF();
        lv = reader.readShort();
        leadName = reader.readUTF();
        exp = reader.readInt();
        leadVip = reader.readInt();
        memberNum = reader.readInt();
        // A size of zero or less reads nothing and leaves optionalData unchanged; Write then sends
        // a zero size unless a matching array is present.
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
        writer.writeInt(exp);
        writer.writeInt(leadVip);
        writer.writeInt(memberNum);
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
