/*
 * Binary records describing a PVP fight: a wrapper, the fight result with its rounds, each round's
 * state, and the buffs present in a round. Data nests three levels deep: GL_PVPInfo holds a
 * PVPBattleInfo, which holds count-prefixed PVPRoundInfo records, each holding count-prefixed
 * PVPBuffInfo records. Reads and writes walk this tree depth first, so a round's buffs and tail
 * appear on the wire before the next round starts. Every record closes with a short length and,
 * when it is positive, that many opaque bytes.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// GL_PVPInfo对象
/// </summary>
[Serializable]
public class GL_PVPInfo
{
    /// <summary>
    /// 战斗信息
    /// </summary>
    public PVPBattleInfo battleInfo = new PVPBattleInfo();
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
        // The whole battle, rounds and buffs included, is consumed before the wrapper's own tail.
        this.battleInfo.Read(reader);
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
        this.battleInfo.Write(writer);
        // The wrapper's tail is written only when size, array and length agree, else as 0.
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
/// PVPBattleInfo对象
/// </summary>
public class PVPBattleInfo
{
    /// <summary>
    /// 是否胜利，1胜利，0失败
    /// </summary>
    public byte win;
    /// <summary>
    /// 我的出战上阵武将索引
    /// </summary>
    public byte heroIndex;
    /// <summary>
    /// 对方的出战上阵武将索引
    /// </summary>
    public byte enemyHeroIndex;
    /// <summary>
    /// 战斗回合
    /// </summary>
    public List<PVPRoundInfo> roundInfoList = new List<PVPRoundInfo>();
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
        // Three single bytes come first: result, own hero index, enemy hero index.
        this.win = reader.readByte();
        this.heroIndex = reader.readByte();
        this.enemyHeroIndex = reader.readByte();
        {
            // Round count as a 32-bit int; each round is read completely, buffs and tail included,
            // before the next.
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                // Rounds are appended, so a reused instance keeps the rounds of an earlier Read.
                PVPRoundInfo info = new PVPRoundInfo();
                info.Read(reader);
                this.roundInfoList.Add(info);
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
        writer.writeByte(this.win);
        writer.writeByte(this.heroIndex);
        writer.writeByte(this.enemyHeroIndex);
        {
            // Example: two rounds, the first with one buff and the second with none, write int 2,
            // round one's fields, int 1, one buff, round one's tail, round two's fields, int 0,
            // round two's tail, then this record's tail.
            int count = this.roundInfoList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                this.roundInfoList[i].Write(writer);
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
/// PVPRoundInfo对象
/// </summary>
[Serializable]
public class PVPRoundInfo
{
    /// <summary>
    /// 本回合攻击类型，1 主动 2 怒气 3 被动
    /// </summary>
    public byte attackType;
    /// <summary>
    /// 回合数
    /// </summary>
    public short round;
    /// <summary>
    /// 我的角色Mp
    /// </summary>
    public byte mymp;
    /// <summary>
    /// 我的角色扣除Hp
    /// </summary>
    public long myDamagehp;
    /// <summary>
    /// 我的角色治愈Hp
    /// </summary>
    public long myCurehp;
    /// <summary>
    /// 我的角色最大Hp
    /// </summary>
    public long mymaxhp;
    /// <summary>
    /// 对方角色Mp
    /// </summary>
    public byte enemymp;
    /// <summary>
    /// 对方角色扣除Hp
    /// </summary>
    public long enemyDamagehp;
    /// <summary>
    /// 对方角色治愈Hp
    /// </summary>
    public long enemyCurehp;
    /// <summary>
    /// 对方角色最大Hp
    /// </summary>
    public long enemymaxhp;
    /// <summary>
    /// 技能Id
    /// </summary>
    public int skillId;
    /// <summary>
    /// buff信息
    /// </summary>
    public List<PVPBuffInfo> buffList = new List<PVPBuffInfo>();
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
        // The fixed part interleaves widths: attack type byte, round short, own mp byte and three
        // own hp longs, enemy mp byte and three enemy hp longs, then the skill int; each read must
        // use the matching width.
        this.attackType = reader.readByte();
        this.round = reader.readShort();
        this.mymp = reader.readByte();
        this.myDamagehp = reader.readLong();
        this.myCurehp = reader.readLong();
        this.mymaxhp = reader.readLong();
        this.enemymp = reader.readByte();
        this.enemyDamagehp = reader.readLong();
        this.enemyCurehp = reader.readLong();
        this.enemymaxhp = reader.readLong();
        this.skillId = reader.readInt();
        {
            // The buff count follows the skill id, and these buffs belong to this round only.
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                PVPBuffInfo info = new PVPBuffInfo();
                info.Read(reader);
                this.buffList.Add(info);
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
        // Write keeps Read's widths exactly: writeByte for attackType, mymp and enemymp,
        // writeShort for round, writeLong for the hp values.
        writer.writeByte(this.attackType);
        writer.writeShort(this.round);
        writer.writeByte(this.mymp);
        writer.writeLong(this.myDamagehp);
        writer.writeLong(this.myCurehp);
        writer.writeLong(this.mymaxhp);
        writer.writeByte(this.enemymp);
        writer.writeLong(this.enemyDamagehp);
        writer.writeLong(this.enemyCurehp);
        writer.writeLong(this.enemymaxhp);
        writer.writeInt(this.skillId);
        {
            // Buffs are written between the fixed fields and this round's tail.
            int count = this.buffList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                this.buffList[i].Write(writer);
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
/// PVPBuffInfo对象
/// </summary>
public class PVPBuffInfo
{
    /// <summary>
    /// 类型，1标记myBuffList有buff，2标记enemyBuffList有buff
    /// </summary>
    public byte type;
    /// <summary>
    /// 1表示是自己的Buff,0表示敌人的Buff
    /// </summary>
    public byte isMe;
    /// <summary>
    /// 武将索引
    /// </summary>
    public byte heroIndex;
    /// <summary>
    /// buffId
    /// </summary>
    public int buffId;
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
        // Three bytes (type, isMe, heroIndex), then the buff id as an int, then the tail.
        this.type = reader.readByte();
        this.isMe = reader.readByte();
        this.heroIndex = reader.readByte();
        this.buffId = reader.readInt();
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
        // Same order and widths as Read.
        writer.writeByte(this.type);
        writer.writeByte(this.isMe);
        writer.writeByte(this.heroIndex);
        writer.writeInt(this.buffId);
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
