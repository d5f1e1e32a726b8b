using System;

/// <summary>
/// GL_PetInfo对象
/// </summary>
[Serializable]
public class GL_PetInfo
{
    /// <summary>
    /// 拥有的宠物信息
    /// </summary>
    public Pet pet = new Pet();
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
        // The pet record, with its own trailing block, is read before this wrapper's extension
        // size.
        this.pet.Read(reader);
        // A non-positive size leaves optionalData null.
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
        // The pet writes its own extension block before this wrapper's block.
        this.pet.Write(writer);
        // This wrapper's block is written only for a consistent size and payload.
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
/// Pet对象
/// </summary>
public class Pet
{
    /// <summary>
    /// 宠物Id
    /// </summary>
    public int petid;
    /// <summary>
    /// 宠物的战斗力
    /// </summary>
    public long battlevalue;
    /// <summary>
    /// 宠物dress表
    /// </summary>
    public int flagid1;
    /// <summary>
    /// RoleDressTable表
    /// </summary>
    public int flagid2;
    /// <summary>
    /// RoleCourtYardTable表
    /// </summary>
    public int flagid3;
    /// <summary>
    /// 庭院politictable
    /// </summary>
    public int flagid4;
    /// <summary>
    /// 宠物炫彩ID
    /// </summary>
    public int flagid5;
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
        // The layout is an int id, a long battle value, then five int flag ids. Reordering them
        // breaks the peer's parsing.
        this.petid = reader.readInt();
        // The battle value is a long, wider than the surrounding int fields.
        this.battlevalue = reader.readLong();
        this.flagid1 = reader.readInt();
        this.flagid2 = reader.readInt();
        this.flagid3 = reader.readInt();
        this.flagid4 = reader.readInt();
        this.flagid5 = reader.readInt();
        // The extension size follows the fifth flag id.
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
        // This mirrors Read, including the long battle value between the ints.
        writer.writeInt(this.petid);
        writer.writeLong(this.battlevalue);
        writer.writeInt(this.flagid1);
        writer.writeInt(this.flagid2);
        writer.writeInt(this.flagid3);
        writer.writeInt(this.flagid4);
        writer.writeInt(this.flagid5);
        // A mismatched or absent payload is written as length 0.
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
