/*
 * Binary records for rankings, recruitment and red-point indicators, each reading and writing its
 * fields in a fixed order through MsgReader and MsgWriter. GL_RankReply carries a ranking type, a
 * count-prefixed list of RankInfo entries and the caller's own rank; GL_RedPointInfoReply carries
 * a count-prefixed list of RedPointInfo entries. The other GL_ classes wrap a single RankInfo,
 * RecruitInfo or RecruitHeroInfo and append their own tail after the nested record's. Each record
 * ends with a short length and, when it is positive, that many bytes, written back only when the
 * size matches the stored array.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// GL_RankInfo对象
/// </summary>
[Serializable]
public class GL_RankInfo
{
    /// <summary>
    /// 排行榜信息
    /// </summary>
    public RankInfo rankInfo = new RankInfo();
    /// <summary>
    /// 额外属性总长度
    /// </summary>
    public short optionalSize;
    /// <summary>
    /// 额外属性内容
    /// </summary>
    public byte[] optionalData = null;

    /// <summary>
    /// 从MsgReader中读出来数据
    /// </summary>
    /// <param name="reader"></param>
    public void Read(MsgReader reader)
    {
        // RankInfo is consumed in full, its own tail included, before this wrapper's length short.
        this.rankInfo.Read(reader);
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    /// <summary>
    /// 写到MsgWrite中
    /// </summary>
    /// <param name="writer"></param>
    public void Write(MsgWriter writer)
    {
        this.rankInfo.Write(writer);
        // Nonzero size, non-null array and equal length are all required; otherwise the tail is
        // the single short 0.
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}

/// <summary>
/// GL_RankReply对象
/// </summary>
[Serializable]
public class GL_RankReply
{
    /// <summary>
    /// 排行榜类型1.战力排行榜 2.等级排行榜 3.星界排行榜 4.公会排行榜
    /// </summary>
    public int rankType;
    /// <summary>
    /// 排行榜
    /// </summary>
    public List<RankInfo> rankInfoList = new List<RankInfo>();
    /// <summary>
    /// 自身的排名(-1为未上榜)
    /// </summary>
    public int mySelfRank;
    /// <summary>
    /// 额外属性总长度
    /// </summary>
    public short optionalSize;
    /// <summary>
    /// 额外属性内容
    /// </summary>
    public byte[] optionalData = null;

    /// <summary>
    /// 从MsgReader中读出来数据
    /// </summary>
    /// <param name="reader"></param>
    public void Read(MsgReader reader)
    {
        // The ranking type comes first as a 32-bit int here, while each RankInfo carries its own
        // type as a short.
        this.rankType = reader.readInt();
        {
            // Count prefix for the entries; zero or a negative value reads no entries.
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                // Entries are appended, so reusing this instance for a second Read keeps the first
                // message's entries ahead of the new ones.
                RankInfo info = new RankInfo();
                info.Read(reader);
                this.rankInfoList.Add(info);
            }
        }
        // The caller's own rank sits after the whole list, so it can only be read once every entry
        // has been consumed.
        this.mySelfRank = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    /// <summary>
    /// 写到MsgWrite中
    /// </summary>
    /// <param name="writer"></param>
    public void Write(MsgWriter writer)
    {
        // Layout is type, count, entries, own rank, tail. Example: type 2 with three entries and
        // own rank 7 writes int 2, int 3, three RankInfo records, int 7, then the tail.
        writer.writeInt(this.rankType);
        {
            int count = this.rankInfoList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                // Each entry writes its own fields and tail before the next entry starts.
                this.rankInfoList[i].Write(writer);
            }
        }
        writer.writeInt(this.mySelfRank);
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}

/// <summary>
/// GL_RecruitInfo对象
/// </summary>
[Serializable]
public class GL_RecruitInfo
{
    /// <summary>
    /// 招募信息
    /// </summary>
    public RecruitInfo recruitInfo = new RecruitInfo();
    /// <summary>
    /// 额外属性总长度
    /// </summary>
    public short optionalSize;
    /// <summary>
    /// 额外属性内容
    /// </summary>
    public byte[] optionalData = null;

    /// <summary>
    /// 从MsgReader中读出来数据
    /// </summary>
    /// <param name="reader"></param>
    public void Read(MsgReader reader)
    {
        // RecruitInfo's two ints, its long and its tail precede this wrapper's tail.
        this.recruitInfo.Read(reader);
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    /// <summary>
    /// 写到MsgWrite中
    /// </summary>
    /// <param name="writer"></param>
    public void Write(MsgWriter writer)
    {
        // The recruit record goes first so the order matches Read.
        this.recruitInfo.Write(writer);
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}

/// <summary>
/// GL_RedPointInfoReply对象
/// </summary>
[Serializable]
public class GL_RedPointInfoReply
{
    /// <summary>
    /// 红点信息列表
    /// </summary>
    public List<RedPointInfo> redPointInfoList = new List<RedPointInfo>();
    /// <summary>
    /// 额外属性总长度
    /// </summary>
    public short optionalSize;
    /// <summary>
    /// 额外属性内容
    /// </summary>
    public byte[] optionalData = null;

    /// <summary>
    /// 从MsgReader中读出来数据
    /// </summary>
    /// <param name="reader"></param>
    public void Read(MsgReader reader)
    {
        {
            // The count-prefixed list is the only content before this record's tail.
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                // A new RedPointInfo per entry, filled by its own Read and then appended.
                RedPointInfo info = new RedPointInfo();
                info.Read(reader);
                this.redPointInfoList.Add(info);
            }
        }
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    /// <summary>
    /// 写到MsgWrite中
    /// </summary>
    /// <param name="writer"></param>
    public void Write(MsgWriter writer)
    {
        {
            // The prefix equals the number of entries that follow; an empty list writes just a
            // zero count and then the tail.
            int count = this.redPointInfoList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                this.redPointInfoList[i].Write(writer);
            }
        }
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}

/// <summary>
/// GL_RecruitHeroInfo对象
/// </summary>
[Serializable]
public class GL_RecruitHeroInfo
{
    /// <summary>
    /// 招募武将对象
    /// </summary>
    public RecruitHeroInfo recruitHeroInfo = new RecruitHeroInfo();
    /// <summary>
    /// 额外属性总长度
    /// </summary>
    public short optionalSize;
    /// <summary>
    /// 额外属性内容
    /// </summary>
    public byte[] optionalData = null;

    /// <summary>
    /// 从MsgReader中读出来数据
    /// </summary>
    /// <param name="reader"></param>
    public void Read(MsgReader reader)
    {
        // The hero record's three ints and tail are read before this wrapper's length short.
        this.recruitHeroInfo.Read(reader);
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    /// <summary>
    /// 写到MsgWrite中
    /// </summary>
    /// <param name="writer"></param>
    public void Write(MsgWriter writer)
    {
        this.recruitHeroInfo.Write(writer);
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}

/// <summary>
/// RankInfo对象
/// </summary>
public class RankInfo
{
    /// <summary>
    /// 角色主键
    /// </summary>
    public long roleKey;
    /// <summary>
    /// 角色名
    /// </summary>
    public string name;
    /// <summary>
    /// 角色形象
    /// </summary>
    public int image;
    /// <summary>
    /// 角色等级
    /// </summary>
    public int lv;
    /// <summary>
    /// 角色Vip等级
    /// </summary>
    public int vip;
    /// <summary>
    /// 星界
    /// </summary>
    public int star;
    /// <summary>
    /// 角色战力
    /// </summary>
    public long fightPower;
    /// <summary>
    /// 排行榜位置
    /// </summary>
    public int rank;
    /// <summary>
    /// 排行榜类型1.战力排行榜 2.等级排行榜 3.星界排行榜 4.公会排行榜
    /// </summary>
    public short rankType;
    /// <summary>
    /// 额外属性总长度
    /// </summary>
    public short optionalSize;
    /// <summary>
    /// 额外属性内容
    /// </summary>
    public byte[] optionalData = null;

    /// <summary>
    /// 从MsgReader中读出来数据
    /// </summary>
    /// <param name="reader"></param>
    public void Read(MsgReader reader)
    {
        // Fields are read as role key, name, image, level, vip, star, fight power, rank and rank
        // type, then the tail; the name is the only variable-length field before the tail.
        this.roleKey = reader.readLong();
        this.name = reader.readUTF();
        this.image = reader.readInt();
        this.lv = reader.readInt();
        this.vip = reader.readInt();
        this.star = reader.readInt();
        this.fightPower = reader.readLong();
        this.rank = reader.readInt();
        // rankType is read as a short, unlike the int rankType of GL_RankReply, so its width here
        // must match writeShort in Write.
        this.rankType = reader.readShort();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    /// <summary>
    /// 写到MsgWrite中
    /// </summary>
    /// <param name="writer"></param>
    public void Write(MsgWriter writer)
    {
        // Written in the same order as Read, with the name going through writeUTF between the key
        // and the image.
        writer.writeLong(this.roleKey);
        writer.writeUTF(this.name);
        writer.writeInt(this.image);
        writer.writeInt(this.lv);
        writer.writeInt(this.vip);
        writer.writeInt(this.star);
        writer.writeLong(this.fightPower);
        writer.writeInt(this.rank);
        writer.writeShort(this.rankType);
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}

/// <summary>
/// RedPointInfo对象
/// </summary>
public class RedPointInfo
{
    /// <summary>
    /// 类型 与RedPointType.cs文件对照
    /// </summary>
    public int type;
    /// <summary>
    /// 是否点亮状态 0 不点亮 1 点亮
    /// </summary>
    public int isLight;
    /// <summary>
    /// 参数1
    /// </summary>
    public long param1;
    /// <summary>
    /// 参数2
    /// </summary>
    public long param2;
    /// <summary>
    /// 参数3
    /// </summary>
    public long param3;
    /// <summary>
    /// 参数4
    /// </summary>
    public long param4;
    /// <summary>
    /// 参数5
    /// </summary>
    public long param5;
    /// <summary>
    /// 额外属性总长度
    /// </summary>
    public short optionalSize;
    /// <summary>
    /// 额外属性内容
    /// </summary>
    public byte[] optionalData = null;

    /// <summary>
    /// 从MsgReader中读出来数据
    /// </summary>
    /// <param name="reader"></param>
    public void Read(MsgReader reader)
    {
        // Two ints (type and light flag) followed by five longs in parameter order, then the tail;
        // this class only carries the parameters and gives them no meaning.
        this.type = reader.readInt();
        this.isLight = reader.readInt();
        this.param1 = reader.readLong();
        this.param2 = reader.readLong();
        this.param3 = reader.readLong();
        this.param4 = reader.readLong();
        this.param5 = reader.readLong();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    /// <summary>
    /// 写到MsgWrite中
    /// </summary>
    /// <param name="writer"></param>
    public void Write(MsgWriter writer)
    {
        // param1 to param5 must be written in the same order Read consumes them.
        writer.writeInt(this.type);
        writer.writeInt(this.isLight);
        writer.writeLong(this.param1);
        writer.writeLong(this.param2);
        writer.writeLong(this.param3);
        writer.writeLong(this.param4);
        writer.writeLong(this.param5);
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}

/// <summary>
/// RecruitHeroInfo对象
/// </summary>
public class RecruitHeroInfo
{
    /// <summary>
    /// 是否已经激活1.已激活 0.未激活
    /// </summary>
    public int isFragment;
    /// <summary>
    /// 武将Id
    /// </summary>
    public int heroId;
    /// <summary>
    /// 武将数量
    /// </summary>
    public int count;
    /// <summary>
    /// 额外属性总长度
    /// </summary>
    public short optionalSize;
    /// <summary>
    /// 额外属性内容
    /// </summary>
    public byte[] optionalData = null;

    /// <summary>
    /// 从MsgReader中读出来数据
    /// </summary>
    /// <param name="reader"></param>
    public void Read(MsgReader reader)
    {
        // Three ints in the order isFragment, heroId, count, then the tail.
        this.isFragment = reader.readInt();
        this.heroId = reader.readInt();
        this.count = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    /// <summary>
    /// 写到MsgWrite中
    /// </summary>
    /// <param name="writer"></param>
    public void Write(MsgWriter writer)
    {
        // Same three ints in the same order before the tail.
        writer.writeInt(this.isFragment);
        writer.writeInt(this.heroId);
        writer.writeInt(this.count);
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}

/// <summary>
/// RecruitInfo对象
/// </summary>
public class RecruitInfo
{
    /// <summary>
    /// 招募ID
    /// </summary>
    public int recruitId;
    /// <summary>
    /// 招募信息ID
    /// </summary>
    public int recruitInfoId;
    /// <summary>
    /// 免费招募cd时间
    /// </summary>
    public long freeCdTime;
    /// <summary>
    /// 额外属性总长度
    /// </summary>
    public short optionalSize;
    /// <summary>
    /// 额外属性内容
    /// </summary>
    public byte[] optionalData = null;

    /// <summary>
    /// 从MsgReader中读出来数据
    /// </summary>
    /// <param name="reader"></param>
    public void Read(MsgReader reader)
    {
        // Two int ids followed by the cooldown as a long, then the tail.
        this.recruitId = reader.readInt();
        this.recruitInfoId = reader.readInt();
        this.freeCdTime = reader.readLong();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    /// <summary>
    /// 写到MsgWrite中
    /// </summary>
    /// <param name="writer"></param>
    public void Write(MsgWriter writer)
    {
        // Mirrors Read; freeCdTime goes out as a 64-bit value.
        writer.writeInt(this.recruitId);
        writer.writeInt(this.recruitInfoId);
        writer.writeLong(this.freeCdTime);
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}
