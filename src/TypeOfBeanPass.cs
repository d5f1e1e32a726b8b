/*
 * Binary records for stage progress: a reward result for the current stage, a stage update
 * wrapper, a per-type star total, the stage record with its hero list, and the hero and star
 * entries. Each class's Read consumes fields in the same order its Write emits them through
 * MsgReader and MsgWriter. GL_PassRewardInfo places a nested RewardsInfo between its ints, and
 * Pass holds a count-prefixed list of PassHero entries. Every record ends with a short tail length
 * and, when that length is positive, that many bytes.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// GL_PassRewardInfo对象
/// </summary>
[Serializable]
public class GL_PassRewardInfo
{
    /// <summary>
    /// 当前关卡id
    /// </summary>
    public int curPassId;
    /// <summary>
    /// 主角等级
    /// </summary>
    public int curRoleLevel;
    /// <summary>
    /// 奖励信息
    /// </summary>
    public RewardsInfo reward = new RewardsInfo();
    /// <summary>
    /// 是否是通关 1 是,0 否
    /// </summary>
    public int isPassFinish;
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
        // Stage id and role level come before the reward block, and the finish flag only after the
        // reward block's list and tail.
        this.curPassId = reader.readInt();
        this.curRoleLevel = reader.readInt();
        // RewardsInfo reads its own count-prefixed list and tail, so how far the stream advances
        // here depends on how many rewards it carries.
        this.reward.Read(reader);
        this.isPassFinish = reader.readInt();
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
        writer.writeInt(this.curPassId);
        writer.writeInt(this.curRoleLevel);
        // The reward block sits between the two int groups; moving it would shift isPassFinish and
        // everything after it.
        this.reward.Write(writer);
        writer.writeInt(this.isPassFinish);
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
/// GL_UpdatePassInfo对象
/// </summary>
[Serializable]
public class GL_UpdatePassInfo
{
    /// <summary>
    /// 关卡信息
    /// </summary>
    public Pass pass = new Pass();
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
        // The Pass record, hero list included, comes before the wrapper's tail.
        this.pass.Read(reader);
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
        this.pass.Write(writer);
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
/// GL_PassStarInfo对象
/// </summary>
[Serializable]
public class GL_PassStarInfo
{
    /// <summary>
    /// key为关卡的星界类型，value为所有关卡此星界的总星数
    /// </summary>
    public int passType;
    /// <summary>
    /// key为关卡的星界类型，value为所有关卡此星界的总星数
    /// </summary>
    public PassStar passTypeStar = new PassStar();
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
        // An int type comes before the PassStar record, which is one int and its own tail.
        this.passType = reader.readInt();
        this.passTypeStar.Read(reader);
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
        writer.writeInt(this.passType);
        // PassStar is written right after the type, matching Read.
        this.passTypeStar.Write(writer);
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
/// Pass对象
/// </summary>
public class Pass
{
    /// <summary>
    /// 关卡Id
    /// </summary>
    public int pass;
    /// <summary>
    /// ,key:武将原型Id,value:主角等级
    /// </summary>
    public int passRole;
    /// <summary>
    /// key:武将原型Id,value:主角等级
    /// </summary>
    public List<PassHero> passHeroList = new List<PassHero>();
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
        // Stage id and passRole are two ints ahead of the hero count.
        this.pass = reader.readInt();
        this.passRole = reader.readInt();
        {
            // Count prefix for PassHero entries; a zero or negative count reads none.
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                // Entries are appended to passHeroList instead of replacing it.
                PassHero info = new PassHero();
                info.Read(reader);
                this.passHeroList.Add(info);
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
        writer.writeInt(this.pass);
        writer.writeInt(this.passRole);
        {
            // Example: one hero entry writes int pass, int passRole, int 1, the hero's int level
            // and tail, then this record's tail.
            int count = this.passHeroList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                this.passHeroList[i].Write(writer);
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
/// PassHero对象
/// </summary>
public class PassHero
{
    /// <summary>
    /// 武将原型等级
    /// </summary>
    public int heroLevel;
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
        // One int level, then the tail.
        this.heroLevel = reader.readInt();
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
        writer.writeInt(this.heroLevel);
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
/// PassStar对象
/// </summary>
public class PassStar
{
    /// <summary>
    /// 总的星数
    /// </summary>
    public int starcount;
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
        // One int total, then the tail; GL_PassStarInfo reads this right after its type.
        this.starcount = reader.readInt();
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
        writer.writeInt(this.starcount);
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
