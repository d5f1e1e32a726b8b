/*
 * Serializes one helper hero entry: role key, name, castle id and completion int, then a nested
 * hero attribute record, then a counted list of equipment records and an optional byte block.
 * Nested types read and write themselves on the shared stream, so their layouts sit inline inside
 * this one.
 */
using System.Collections.Generic;

public class ClubHeroHelpInfoBase
{
    public long rolekey;
    public string roleName;
    public int castleId;
    public int isComplete;
    /// <summary>
    /// Created at construction because Read fills it in place rather than replacing it.
    /// </summary>
    public HeroAttributeBean heroDetailed = new HeroAttributeBean();
    public List<HeroEquipInfo> heroEquipInfoList = new List<HeroEquipInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public ClubHeroHelpInfoBase()
    {
    }

    public void Read(MsgReader reader)
    {
        rolekey = reader.readLong();
        roleName = reader.readUTF();
        castleId = reader.readInt();
        isComplete = reader.readInt();
        heroDetailed.Read(reader);
        {
            var _n_i=0;
            // An int count precedes the equipment; Read appends that many new elements to the
            // existing list.
            var _n=reader.readInt();
            for(;_n_i<_n;_n_i++)
            {
                var _new_s = new HeroEquipInfo();
                _new_s.Read(reader);
                heroEquipInfoList.Add(_new_s);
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
        writer.writeLong(rolekey);
        writer.writeUTF(roleName);
        writer.writeInt(castleId);
        writer.writeInt(isComplete);
        heroDetailed.Write(writer);
        {
            var _n_i=0;
            var _n=heroEquipInfoList.Count;
            writer.writeInt(_n);
            for(;_n_i<_n;_n_i++)
            {
                heroEquipInfoList[_n_i].Write(writer);
            }
        }
        // Mismatched size and array send a zero size and no bytes, as in the other records.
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
