/// <summary>
/// Serializes one club listing: id, rank, name and several short counters, then an embedded
/// join-limit record and an optional byte block, with Read and Write mirroring each other.
/// </summary>
public class ClubInfoBean
{
    public int id;
    public short rank;
    public string clubName;
    public short lv;
    public short memberNum;
    public short maxMemberNum;
    public short isApply;
    /// <summary>
    /// Allocated up front since Read and Write call into it directly; setting it to null would make
    /// both throw.
    /// </summary>
    public ClubLimitJoinBean clubLimitJoinBean = new ClubLimitJoinBean();
    public short optionalSize;
    public byte[] optionalData;

    public ClubInfoBean()
    {
    }

    public void Read(MsgReader reader)
    {
        id = reader.readInt();
        rank = reader.readShort();
        clubName = reader.readUTF();
        lv = reader.readShort();
        memberNum = reader.readShort();
        maxMemberNum = reader.readShort();
        isApply = reader.readShort();
        // The nested record's own optional block ends inside this one, before this bean's optional
        // size is read.
        clubLimitJoinBean.Read(reader);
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
        writer.writeShort(memberNum);
        writer.writeShort(maxMemberNum);
        writer.writeShort(isApply);
        clubLimitJoinBean.Write(writer);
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
