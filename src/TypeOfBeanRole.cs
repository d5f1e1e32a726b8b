/*
 * Binary records for a player's role data: the full role snapshot, currency balances, stamina and
 * energy, gifts, wave progress, a name-and-amount record, a hero key, a role summary with its
 * heroes and pet, and smaller pet and recharge records. GL_RoleInfo is the largest: it reads a
 * RoleInfoBean, a RoleFeeLvBean, four count-prefixed lists and three more nested records in a
 * fixed order, and its Write emits the same sequence. Each nested record reads its own fields and
 * closes with its own short tail length, so one GL_RoleInfo stream contains many tails, each
 * ending one record. Reads append to lists, so reusing an instance keeps earlier entries.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// GL_RoleFeeLvInfo对象
/// </summary>
[Serializable]
public class GL_RoleFeeLvInfo
{
    /// <summary>
    /// 等级排行榜第一的bean类
    /// </summary>
    public RoleFeeLvBean roleFeeLv = new RoleFeeLvBean();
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
        // The nested record's string, its int and its tail precede this wrapper's length short.
        this.roleFeeLv.Read(reader);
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
        this.roleFeeLv.Write(writer);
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
/// GL_RoleHeroInfo对象
/// </summary>
[Serializable]
public class GL_RoleHeroInfo
{
    /// <summary>
    /// 角色类
    /// </summary>
    public RoleHeroBean roleHero = new RoleHeroBean();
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
        // A single long hero key plus its tail precedes this wrapper's tail.
        this.roleHero.Read(reader);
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
        this.roleHero.Write(writer);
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
/// GL_RoleInfo对象
/// </summary>
[Serializable]
public class GL_RoleInfo
{
    /// <summary>
    /// 角色信息对象
    /// </summary>
    public RoleInfoBean roleInfo = new RoleInfoBean();
    /// <summary>
    /// 等级排行榜第一的bean类
    /// </summary>
    public RoleFeeLvBean roleFeeLv = new RoleFeeLvBean();
    /// <summary>
    /// 角色武将信息
    /// </summary>
    public List<ArenaHeroInfo> heroList = new List<ArenaHeroInfo>();
    /// <summary>
    /// 角色拥有的宠物信息
    /// </summary>
    public List<Pet> petList = new List<Pet>();
    /// <summary>
    /// 角色体力信息
    /// </summary>
    public PhysicalInfo phy = new PhysicalInfo();
    /// <summary>
    /// 角色每日赠送体力过记录list
    /// </summary>
    public List<long> giveRoleKeyList = new List<long>();
    /// <summary>
    /// 角色开服礼包信息
    /// </summary>
    public List<RoleGiftInfoBean> roleLoginGiftBeanList = new List<RoleGiftInfoBean>();
    /// <summary>
    /// 角色考古信息
    /// </summary>
    public RoleWarBean warInfo = new RoleWarBean();
    /// <summary>
    /// 货币数据
    /// </summary>
    public RoleResBean res = new RoleResBean();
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
        // Read order is fixed: role info, name-and-amount record, hero list, pet list, stamina,
        // given-key list, gift list, war info, currency, then the tail; any change must be made in
        // Write at the same position.
        this.roleInfo.Read(reader);
        this.roleFeeLv.Read(reader);
        {
            // Each hero entry is parsed by ArenaHeroInfo.Read; the count prefix only bounds the
            // loop, and zero or below reads none.
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                ArenaHeroInfo info = new ArenaHeroInfo();
                info.Read(reader);
                this.heroList.Add(info);
            }
        }
        {
            // Pet entries are full Pet records: an int id, a long power value, five int flags and
            // a tail.
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                Pet info = new Pet();
                info.Read(reader);
                this.petList.Add(info);
            }
        }
        // Stamina is a fixed record between the pet list and the given-key list.
        this.phy.Read(reader);
        {
            // This list holds bare longs with no per-element tail, unlike the record lists around
            // it.
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                long val = reader.readLong();
                this.giveRoleKeyList.Add(val);
            }
        }
        {
            // Gift records contain a string, so their length on the wire varies per entry.
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                RoleGiftInfoBean info = new RoleGiftInfoBean();
                info.Read(reader);
                this.roleLoginGiftBeanList.Add(info);
            }
        }
        // War and currency records close the message, ahead of its own tail.
        this.warInfo.Read(reader);
        this.res.Read(reader);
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
        this.roleInfo.Write(writer);
        this.roleFeeLv.Write(writer);
        {
            // The hero count is taken from the list at write time, so the prefix matches the
            // entries written.
            int count = this.heroList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                this.heroList[i].Write(writer);
            }
        }
        {
            int count = this.petList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                this.petList[i].Write(writer);
            }
        }
        this.phy.Write(writer);
        {
            // Each role key is written as one long; an empty list writes just the count 0.
            int count = this.giveRoleKeyList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                writer.writeLong(this.giveRoleKeyList[i]);
            }
        }
        {
            int count = this.roleLoginGiftBeanList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                this.roleLoginGiftBeanList[i].Write(writer);
            }
        }
        this.warInfo.Write(writer);
        this.res.Write(writer);
        // The outer tail comes last, after the currency record's own tail.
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
/// GL_RoleResInfo对象
/// </summary>
[Serializable]
public class GL_RoleResInfo
{
    /// <summary>
    /// 角色资源信息
    /// </summary>
    public RoleResBean roleRes = new RoleResBean();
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
        // The currency record's ten fields and tail come before this wrapper's tail.
        this.roleRes.Read(reader);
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
        this.roleRes.Write(writer);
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
/// RoleFeeLvBean对象
/// </summary>
public class RoleFeeLvBean
{
    /// <summary>
    /// 角色名
    /// </summary>
    public string feeRoleName;
    /// <summary>
    /// 角色消费
    /// </summary>
    public int feeRoleCast;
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
        // Name string first, then the int amount, then the tail.
        this.feeRoleName = reader.readUTF();
        this.feeRoleCast = reader.readInt();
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
        // Same order as Read: string, int, tail.
        writer.writeUTF(this.feeRoleName);
        writer.writeInt(this.feeRoleCast);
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
/// RoleGiftInfoBean对象
/// </summary>
public class RoleGiftInfoBean
{
    /// <summary>
    /// 角色礼包Key
    /// </summary>
    public long giftKey;
    /// <summary>
    /// 礼包ID
    /// </summary>
    public int giftId;
    /// <summary>
    /// 赠送角色名
    /// </summary>
    public string giftRoleName;
    /// <summary>
    /// 同一礼包使用次数
    /// </summary>
    public int useNum;
    /// <summary>
    /// 礼包是否领取 1:未领取 2:领取
    /// </summary>
    public int isGet;
    /// <summary>
    /// 礼包状态 是否删除 1:正常 2:删除
    /// </summary>
    public int giftState;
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
        // Key long, gift id int, giver name string, then three ints (use count, claimed flag,
        // state) and the tail.
        this.giftKey = reader.readLong();
        this.giftId = reader.readInt();
        this.giftRoleName = reader.readUTF();
        this.useNum = reader.readInt();
        this.isGet = reader.readInt();
        this.giftState = reader.readInt();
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
        // Same order as Read; the string sits between the id and the use count.
        writer.writeLong(this.giftKey);
        writer.writeInt(this.giftId);
        writer.writeUTF(this.giftRoleName);
        writer.writeInt(this.useNum);
        writer.writeInt(this.isGet);
        writer.writeInt(this.giftState);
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
/// RoleHeroBean对象
/// </summary>
public class RoleHeroBean
{
    /// <summary>
    /// 培养武将Id
    /// </summary>
    public long heroKey;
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
        // A single long, then the tail.
        this.heroKey = reader.readLong();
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
        writer.writeLong(this.heroKey);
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
/// RoleInfoBean对象
/// </summary>
public class RoleInfoBean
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
    /// 角色Exp
    /// </summary>
    public int curExp;
    /// <summary>
    /// 角色VIP等级
    /// </summary>
    public int vipLv;
    /// <summary>
    /// 角色VIP积分
    /// </summary>
    public int vipIntegral;
    /// <summary>
    /// 引导ID
    /// </summary>
    public int guid;
    /// <summary>
    /// 已打pveId
    /// </summary>
    public int pveNum;
    /// <summary>
    /// 历史充值金额
    /// </summary>
    public int rechargeNum;
    /// <summary>
    /// 无战斗倒计时
    /// </summary>
    public long nowarTime;
    /// <summary>
    /// 公会Id
    /// </summary>
    public int clubId;
    /// <summary>
    /// 公会等级
    /// </summary>
    public int clubLv;
    /// <summary>
    /// 公会改名次数
    /// </summary>
    public int renamecount;
    /// <summary>
    /// 公会战力
    /// </summary>
    public long fightpower;
    /// <summary>
    /// 创号时间
    /// </summary>
    public long creatTime;
    /// <summary>
    /// 额外属性总长度
    /// </summary>
    public short optionalSize;
    /// <summary>
    /// 额外属性内容
    /// </summary>
    public byte[] optionalData = null;

    /// <summary>
    /// 角色的一些数据
    /// </summary>
    public MyInfoBean myInfo = new MyInfoBean();

    /// <summary>
    /// 从MsgReader中读出来数据
    /// </summary>
    /// <param name="reader"></param>
    public void Read(MsgReader reader)
    {
        // Sixteen scalar fields are read first in declared order, from roleKey to creatTime, then
        // the nested MyInfoBean, then the tail.
        this.roleKey = reader.readLong();
        this.name = reader.readUTF();
        this.image = reader.readInt();
        this.lv = reader.readInt();
        this.curExp = reader.readInt();
        this.vipLv = reader.readInt();
        this.vipIntegral = reader.readInt();
        this.guid = reader.readInt();
        this.pveNum = reader.readInt();
        this.rechargeNum = reader.readInt();
        // nowarTime is a long among the int counters; it must stay a 64-bit read to keep later
        // fields aligned.
        this.nowarTime = reader.readLong();
        this.clubId = reader.readInt();
        this.clubLv = reader.readInt();
        this.renamecount = reader.readInt();
        this.fightpower = reader.readLong();
        this.creatTime = reader.readLong();
        // MyInfoBean is read before the tail even though its field is declared after optionalData;
        // declaration order does not decide wire order.
        this.myInfo.Read(reader);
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
        // Write repeats Read's sixteen fields, the MyInfoBean and the tail in the same sequence.
        writer.writeLong(this.roleKey);
        writer.writeUTF(this.name);
        writer.writeInt(this.image);
        writer.writeInt(this.lv);
        writer.writeInt(this.curExp);
        writer.writeInt(this.vipLv);
        writer.writeInt(this.vipIntegral);
        writer.writeInt(this.guid);
        writer.writeInt(this.pveNum);
        writer.writeInt(this.rechargeNum);
        writer.writeLong(this.nowarTime);
        writer.writeInt(this.clubId);
        writer.writeInt(this.clubLv);
        writer.writeInt(this.renamecount);
        writer.writeLong(this.fightpower);
        writer.writeLong(this.creatTime);
        // myInfo must be written before the tail to match Read.
        this.myInfo.Write(writer);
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
/// RoleInfo对象
/// </summary>
public class RoleInfo
{
    /// <summary>
    /// 角色Key
    /// </summary>
    public long rolekey;
    /// <summary>
    /// 标识1：主角 0：武将
    /// </summary>
    public int type;
    /// <summary>
    /// 角色头像
    /// </summary>
    public int headpic;
    /// <summary>
    /// 等级
    /// </summary>
    public int lv;
    /// <summary>
    /// 昵称
    /// </summary>
    public string nickname;
    /// <summary>
    /// 战力值
    /// </summary>
    public long battlevalue;
    /// <summary>
    /// 出战武将
    /// </summary>
    public List<ArenaHeroInfo> heroList = new List<ArenaHeroInfo>();
    /// <summary>
    /// 出战宠物
    /// </summary>
    public RolePet pet = new RolePet();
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
        // Key long, three ints, nickname string, power long, then the hero list and the pet
        // record.
        this.rolekey = reader.readLong();
        this.type = reader.readInt();
        this.headpic = reader.readInt();
        this.lv = reader.readInt();
        this.nickname = reader.readUTF();
        this.battlevalue = reader.readLong();
        {
            // Hero list count; the ArenaHeroInfo entries are appended to heroList.
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                ArenaHeroInfo info = new ArenaHeroInfo();
                info.Read(reader);
                this.heroList.Add(info);
            }
        }
        // RolePet is a fixed record (two ints, a long, a tail) read after the hero list.
        this.pet.Read(reader);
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
        // Mirrors Read; the list prefix comes from heroList.Count.
        writer.writeLong(this.rolekey);
        writer.writeInt(this.type);
        writer.writeInt(this.headpic);
        writer.writeInt(this.lv);
        writer.writeUTF(this.nickname);
        writer.writeLong(this.battlevalue);
        {
            int count = this.heroList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                this.heroList[i].Write(writer);
            }
        }
        this.pet.Write(writer);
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
/// PhysicalInfo对象
/// </summary>
public class PhysicalInfo
{
    /// <summary>
    /// 体力信息
    /// </summary>
    public int physical;
    /// <summary>
    /// 体力值更新时间
    /// </summary>
    public long physicalChangeTime;
    /// <summary>
    /// 精力信息
    /// </summary>
    public int energy;
    /// <summary>
    /// 精力值更新时间
    /// </summary>
    public long energyChangeTime;
    /// <summary>
    /// 体力免费领取标识 0 可领取 1 不可领取
    /// </summary>
    public int freeAddPhysicalStatus;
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
        // Stamina value and its change time, energy value and its change time, then the free-claim
        // flag and the tail; values and times alternate int and long.
        this.physical = reader.readInt();
        this.physicalChangeTime = reader.readLong();
        this.energy = reader.readInt();
        this.energyChangeTime = reader.readLong();
        this.freeAddPhysicalStatus = reader.readInt();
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
        // Same alternation of int and long as Read.
        writer.writeInt(this.physical);
        writer.writeLong(this.physicalChangeTime);
        writer.writeInt(this.energy);
        writer.writeLong(this.energyChangeTime);
        writer.writeInt(this.freeAddPhysicalStatus);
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
/// RechargeGiftbean对象
/// </summary>
public class RechargeGiftbean
{
    /// <summary>
    /// day
    /// </summary>
    public int day;
    /// <summary>
    /// diamond
    /// </summary>
    public int diamond;
    /// <summary>
    /// 创建时间
    /// </summary>
    public int createTime;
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
        // Three ints, day, diamond and createTime, then the tail; createTime is 32-bit here.
        this.day = reader.readInt();
        this.diamond = reader.readInt();
        this.createTime = reader.readInt();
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
        writer.writeInt(this.day);
        writer.writeInt(this.diamond);
        writer.writeInt(this.createTime);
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
/// RolePet对象
/// </summary>
public class RolePet
{
    /// <summary>
    /// 宠物Id
    /// </summary>
    public int petId;
    /// <summary>
    /// 宠物炫彩ID
    /// </summary>
    public int dressId;
    /// <summary>
    /// 宠物战力值
    /// </summary>
    public long battleValue;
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
        // Pet id and dress id as ints, power as a long, then the tail.
        this.petId = reader.readInt();
        this.dressId = reader.readInt();
        this.battleValue = reader.readLong();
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
        // Mirrors Read: two ints, a long, then the tail.
        writer.writeInt(this.petId);
        writer.writeInt(this.dressId);
        writer.writeLong(this.battleValue);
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
/// RoleResBean对象
/// </summary>
public class RoleResBean
{
    /// <summary>
    /// 钻石
    /// </summary>
    public int diamond;
    /// <summary>
    /// 金币
    /// </summary>
    public long gold;
    /// <summary>
    /// 战功
    /// </summary>
    public int exploit;
    /// <summary>
    /// 军队荣誉
    /// </summary>
    public int honour_M;
    /// <summary>
    /// 武将荣誉
    /// </summary>
    public int honour_H;
    /// <summary>
    /// 武魂
    /// </summary>
    public int herosoul;
    /// <summary>
    /// 经验池
    /// </summary>
    public int expPool;
    /// <summary>
    /// 精华
    /// </summary>
    public int essence;
    /// <summary>
    /// 金币宠物抽取积分
    /// </summary>
    public int goldPetScore;
    /// <summary>
    /// 群雄逐绿野积分
    /// </summary>
    public int contestScore;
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
        // Ten currency fields; gold is the only long and is read second.
        this.diamond = reader.readInt();
        this.gold = reader.readLong();
        this.exploit = reader.readInt();
        this.honour_M = reader.readInt();
        this.honour_H = reader.readInt();
        this.herosoul = reader.readInt();
        this.expPool = reader.readInt();
        this.essence = reader.readInt();
        this.goldPetScore = reader.readInt();
        this.contestScore = reader.readInt();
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
        // Gold must stay a writeLong at the second position to match Read.
        writer.writeInt(this.diamond);
        writer.writeLong(this.gold);
        writer.writeInt(this.exploit);
        writer.writeInt(this.honour_M);
        writer.writeInt(this.honour_H);
        writer.writeInt(this.herosoul);
        writer.writeInt(this.expPool);
        writer.writeInt(this.essence);
        writer.writeInt(this.goldPetScore);
        writer.writeInt(this.contestScore);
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
/// RoleWarBean对象
/// </summary>
public class RoleWarBean
{
    /// <summary>
    /// 玩家当前地图Id
    /// </summary>
    public int curMapId;
    /// <summary>
    /// 玩家当前波数Id
    /// </summary>
    public int curWaveId;
    /// <summary>
    /// 玩家通关时获得精华最大波数Id
    /// </summary>
    public int maxWaveEssence;
    /// <summary>
    /// 玩家通关最大波数Id
    /// </summary>
    public int maxWave;
    /// <summary>
    /// 玩家通关困难最大波数Id
    /// </summary>
    public int maxHardWave;
    /// <summary>
    /// 玩家当前已使用勇往直前次数
    /// </summary>
    public int hardWaveUseTimes;
    /// <summary>
    /// 玩家当前已购买勇往直前次数
    /// </summary>
    public int hardWaveBuyTimes;
    /// <summary>
    /// 玩家考古等级
    /// </summary>
    public int rankLv;
    /// <summary>
    /// 玩家已购买精英挑战次数
    /// </summary>
    public int eleteWaveBuyTimes;
    /// <summary>
    /// 玩家已使用精英挑战次数
    /// </summary>
    public int eliteWaveUseTimes;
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
        // Eight ints from curMapId to rankLv in declared order, then the tail.
        this.curMapId = reader.readInt();
        this.curWaveId = reader.readInt();
        this.maxWaveEssence = reader.readInt();
        this.maxWave = reader.readInt();
        this.maxHardWave = reader.readInt();
        this.hardWaveUseTimes = reader.readInt();
        this.hardWaveBuyTimes = reader.readInt();
        this.rankLv = reader.readInt();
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
        // Write emits the same eight ints in the same order before the tail.
        writer.writeInt(this.curMapId);
        writer.writeInt(this.curWaveId);
        writer.writeInt(this.maxWaveEssence);
        writer.writeInt(this.maxWave);
        writer.writeInt(this.maxHardWave);
        writer.writeInt(this.hardWaveUseTimes);
        writer.writeInt(this.hardWaveBuyTimes);
        writer.writeInt(this.rankLv);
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
