/*
 * Serializes one contest match: stage, round and group ints, a winner id and battle id as longs, a
 * counted list of participant records, and an optional byte block. Each participant reads and
 * writes itself, including its own nested lists, on the same stream.
 */
using System.Collections.Generic;

public class ContestBattleInfo
{
    public int stage;
    public int round;
    public int group;
    public long winuid;
    public long battleinfoid;
    /// <summary>
    /// Read appends to this list without clearing it, so a reused instance keeps earlier
    /// participants.
    /// </summary>
    public List<ContestRoleInfo> contestRoleList = new List<ContestRoleInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public ContestBattleInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        stage = reader.readInt();
        round = reader.readInt();
        group = reader.readInt();
        winuid = reader.readLong();
        battleinfoid = reader.readLong();
        {
            var _n_i=0;
            var _n=reader.readInt();
            for(;_n_i<_n;_n_i++)
            {
                var _new_s = new ContestRoleInfo();
                _new_s.Read(reader);
                contestRoleList.Add(_new_s);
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
        writer.writeInt(stage);
        writer.writeInt(round);
        writer.writeInt(group);
        writer.writeLong(winuid);
        writer.writeLong(battleinfoid);
        {
            var _n_i=0;
            // The count written is the list size at this moment, so it always matches the records
            // that follow.
            var _n=contestRoleList.Count;
            writer.writeInt(_n);
            for(;_n_i<_n;_n_i++)
            {
                contestRoleList[_n_i].Write(writer);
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
