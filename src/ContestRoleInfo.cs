/*
 * Serializes one contest participant: a long key, three strings, a run of ints, a long, two single
 * bytes and more ints, then two counted lists of hero and bet records and an optional byte block.
 * Read and Write keep identical order, and each list element serializes itself through the same
 * reader or writer, so a change in the ArenaHeroInfo or ContestBetting layout changes this
 * record's layout too. ContestBattleInfo reads these records from its own list.
 */
using System.Collections.Generic;

public class ContestRoleInfo
{
    public long roleKey;
    public string roleName;
    public string clubName;
    public string clubFlag;
    public int roleLevel;
    public int roleVip;
    public int image;
    public long battlevalue;
    public int indexEliminate;
    public byte isBuff;
    public byte buffType;
    public int buffId;
    public int petId;
    public int petFashionDressId;
    public int clickWonderfulCount;
    public int givereward;
    /// <summary>
    /// bettingCount is an int separate from the betting list's own count prefix; Write does not
    /// derive one from the other, so the two can differ.
    /// </summary>
    public int bettingCount;
    public List<ArenaHeroInfo> heroInfoList = new List<ArenaHeroInfo>();
    public List<ContestBetting> betting = new List<ContestBetting>();
    public short optionalSize;
    public byte[] optionalData;

    public ContestRoleInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        roleKey = reader.readLong();
        roleName = reader.readUTF();
        clubName = reader.readUTF();
        clubFlag = reader.readUTF();
        roleLevel = reader.readInt();
        roleVip = reader.readInt();
        image = reader.readInt();
        battlevalue = reader.readLong();
        indexEliminate = reader.readInt();
        // These two are single bytes, not ints, so a different reader call here would shift every
        // following field.
        isBuff = reader.readByte();
        buffType = reader.readByte();
        buffId = reader.readInt();
        petId = reader.readInt();
        petFashionDressId = reader.readInt();
        clickWonderfulCount = reader.readInt();
        givereward = reader.readInt();
        bettingCount = reader.readInt();
        {
            var _n_i=0;
            // Each list begins with an int count; zero or negative reads no elements, and a
            // positive count appends that many new records to the existing list.
            var _n=reader.readInt();
            for(;_n_i<_n;_n_i++)
            {
                var _new_s = new ArenaHeroInfo();
                _new_s.Read(reader);
                heroInfoList.Add(_new_s);
            }
        }
        {
            var _n_i=0;
            var _n=reader.readInt();
            for(;_n_i<_n;_n_i++)
            {
                var _new_s = new ContestBetting();
                _new_s.Read(reader);
                betting.Add(_new_s);
            }
        }
        // The optional block follows both lists, so it is read only after every hero and bet
        // record has been consumed.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(roleKey);
        writer.writeUTF(roleName);
        writer.writeUTF(clubName);
        writer.writeUTF(clubFlag);
        writer.writeInt(roleLevel);
        writer.writeInt(roleVip);
        writer.writeInt(image);
        writer.writeLong(battlevalue);
        writer.writeInt(indexEliminate);
        writer.writeByte(isBuff);
        writer.writeByte(buffType);
        writer.writeInt(buffId);
        writer.writeInt(petId);
        writer.writeInt(petFashionDressId);
        writer.writeInt(clickWonderfulCount);
        writer.writeInt(givereward);
        writer.writeInt(bettingCount);
        {
            var _n_i=0;
            var _n=heroInfoList.Count;
            writer.writeInt(_n);
            for(;_n_i<_n;_n_i++)
            {
                heroInfoList[_n_i].Write(writer);
            }
        }
        {
            var _n_i=0;
            var _n=betting.Count;
            writer.writeInt(_n);
            for(;_n_i<_n;_n_i++)
            {
                betting[_n_i].Write(writer);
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
