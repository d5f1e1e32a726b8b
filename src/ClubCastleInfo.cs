/*
 * Serializes the state of one castle: fixed ids and byte flags, then three counted lists of nested
 * records, then an optional byte block. Read and Write mirror each other step for step, and each
 * nested element delegates to its own Read or Write on the same reader or writer, so the element
 * types must also keep their own field order in step.
 */
using System.Collections.Generic;

/// <summary>
/// The byte fields travel as raw single bytes; nothing here restricts them to 0 or 1.
/// </summary>
public class ClubCastleInfo
{
    public int castleId;
    public byte isHelp;
    public byte challenge;
    public byte isFinishPve;
    public byte isCompletePve;
    public int waveId;
    public byte isFinishPvp;
    public byte isCompletePvP;
    public int bossId;
    /// <summary>
    /// These lists start empty at construction and Read appends to them without clearing, so
    /// reading twice into the same instance accumulates entries.
    /// </summary>
    public List<HeroXYInfo> heroXYInfoPveList = new List<HeroXYInfo>();
    public List<HeroXYInfo> heroXYInfoPvpList = new List<HeroXYInfo>();
    public List<ClubBattlePvpRankInfo> clubBattleRPvpRankInfoList = new List<ClubBattlePvpRankInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public ClubCastleInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        castleId = reader.readInt();
        isHelp = reader.readByte();
        challenge = reader.readByte();
        isFinishPve = reader.readByte();
        isCompletePve = reader.readByte();
        waveId = reader.readInt();
        isFinishPvp = reader.readByte();
        isCompletePvP = reader.readByte();
        bossId = reader.readInt();
        {
            var _n_i=0;
            // Each list is prefixed by an int count; a count of zero or below skips the loop and
            // leaves the list as it was.
            var _n=reader.readInt();
            for(;_n_i<_n;_n_i++)
            {
                var _new_s = new HeroXYInfo();
                _new_s.Read(reader);
                heroXYInfoPveList.Add(_new_s);
            }
        }
        {
            var _n_i=0;
            var _n=reader.readInt();
            for(;_n_i<_n;_n_i++)
            {
                var _new_s = new HeroXYInfo();
                _new_s.Read(reader);
                heroXYInfoPvpList.Add(_new_s);
            }
        }
        {
            var _n_i=0;
            var _n=reader.readInt();
            for(;_n_i<_n;_n_i++)
            {
                var _new_s = new ClubBattlePvpRankInfo();
                _new_s.Read(reader);
                clubBattleRPvpRankInfoList.Add(_new_s);
            }
        }
        // The optional block comes after all three lists, so a wrong element count above would
        // misplace this size as well.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(castleId);
        writer.writeByte(isHelp);
        writer.writeByte(challenge);
        writer.writeByte(isFinishPve);
        writer.writeByte(isCompletePve);
        writer.writeInt(waveId);
        writer.writeByte(isFinishPvp);
        writer.writeByte(isCompletePvP);
        writer.writeInt(bossId);
        {
            var _n_i=0;
            // Write takes the count from the live list, so the prefix always matches the elements
            // emitted, e.g. 2 entries write 2 and then two records.
            var _n=heroXYInfoPveList.Count;
            writer.writeInt(_n);
            for(;_n_i<_n;_n_i++)
            {
                heroXYInfoPveList[_n_i].Write(writer);
            }
        }
        {
            var _n_i=0;
            var _n=heroXYInfoPvpList.Count;
            writer.writeInt(_n);
            for(;_n_i<_n;_n_i++)
            {
                heroXYInfoPvpList[_n_i].Write(writer);
            }
        }
        {
            var _n_i=0;
            var _n=clubBattleRPvpRankInfoList.Count;
            writer.writeInt(_n);
            for(;_n_i<_n;_n_i++)
            {
                clubBattleRPvpRankInfoList[_n_i].Write(writer);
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
