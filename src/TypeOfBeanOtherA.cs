/*
 * Binary message records for a shop entry, a notice, an on/off switch, a function entry, and
 * ornament items and chips, each converting itself to and from a MsgReader or MsgWriter stream.
 * Every Read consumes fields in exactly the order its Write emits them, so the two methods of a
 * class must change together or every later field is misread. The GL_ wrapper classes first
 * delegate to the record they hold and then add their own optional byte tail, so a wrapped record
 * carries two tails on the wire: the inner record's and the wrapper's. GL_OrnamentsAllInfo instead
 * carries two count-prefixed lists of chip and ornament records. Every record ends with a short
 * length and, when that length is positive, that many opaque bytes.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// GL_MysteryShopInfo对象
/// </summary>
[Serializable]
public class GL_MysteryShopInfo
{
    /// <summary>
    /// Created at construction so Read can fill the nested record in place instead of allocating
    /// it; if this is set to null, both Read and Write throw on their first line.
    /// </summary>
    public MysteryShopInfo mysteryShop = new MysteryShopInfo();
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
        // The nested record's fields and its own tail come first on the wire; this wrapper's
        // length short follows only after all of them are consumed.
        this.mysteryShop.Read(reader);
        // The length is a signed short, so a tail can hold at most 32767 bytes; zero or a negative
        // value means this code reads no bytes.
        this.optionalSize = reader.readShort();
        // When the size is zero or negative, optionalData is left untouched, so on a fresh
        // instance it stays null while optionalSize may still hold the negative number just read.
        if (this.optionalSize > 0)
        {
            // Reads exactly optionalSize bytes: for a size of 5, the next five bytes become
            // optionalData and the following field starts after them.
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    /// <summary>
    /// 写到MsgWrite中
    /// </summary>
    /// <param name="writer"></param>
    public void Write(MsgWriter writer)
    {
        // Mirrors Read: the nested record is written in full, including its own tail, before the
        // wrapper's tail.
        this.mysteryShop.Write(writer);
        // The tail is emitted only when size, array and array length all agree; any mismatch
        // collapses it to length 0. Example: optionalSize 4 with a 3-byte array writes only the
        // short 0, drops all three bytes, and a later Read leaves optionalData null.
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            // Writing 0 keeps the stream readable: the matching Read sees no tail and reads no
            // bytes.
            writer.writeShort(0);
        }
        else
        {
            // Size and bytes are written back to back, matching the two-step read of length and
            // then content.
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}

/// <summary>
/// GL_NoticeInfo对象
/// </summary>
[Serializable]
public class GL_NoticeInfo
{
    /// <summary>
    /// 系统公告内容对象
    /// </summary>
    public NoticeInfoBean noticeInfo = new NoticeInfoBean();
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
        // Same layout as GL_MysteryShopInfo but wrapping a NoticeInfoBean, whose two strings and
        // own tail are consumed before this wrapper's length short.
        this.noticeInfo.Read(reader);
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
        this.noticeInfo.Write(writer);
        // A nonzero optionalSize with a null optionalData still writes only 0, so the size alone
        // never produces a tail.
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
/// GL_OffOnInfo对象
/// </summary>
[Serializable]
public class GL_OffOnInfo
{
    /// <summary>
    /// 开关对象
    /// </summary>
    public OffOnBean offOnInfo = new OffOnBean();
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
        // Consumes an OffOnBean record, two ints plus its own tail, before the wrapper's tail.
        this.offOnInfo.Read(reader);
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
        this.offOnInfo.Write(writer);
        // A negative optionalSize left by Read can never equal an array length, so it goes back
        // out as 0.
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
/// GL_OpenFunctionInfo对象
/// </summary>
[Serializable]
public class GL_OpenFunctionInfo
{
    /// <summary>
    /// 认识功能预览对象
    /// </summary>
    public OpenFunctionBean openFunctionInfo = new OpenFunctionBean();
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
        // The nested OpenFunctionBean is a single int plus its tail, so this wrapper's length
        // short begins right after those.
        this.openFunctionInfo.Read(reader);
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
        this.openFunctionInfo.Write(writer);
        // Tail handling is identical to the other wrappers: size, array and length must agree or 0
        // is written.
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
/// GL_OrnamentsInfo对象
/// </summary>
[Serializable]
public class GL_OrnamentsInfo
{
    /// <summary>
    /// 饰品信息
    /// </summary>
    public OrnamentsInfo ornamentsInfo = new OrnamentsInfo();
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
        // Delegates to OrnamentsInfo.Read, which consumes two longs and four ints before its own
        // tail; this wrapper's tail follows.
        this.ornamentsInfo.Read(reader);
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
        // The OrnamentsInfo record goes first so the wire order matches Read.
        this.ornamentsInfo.Write(writer);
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
/// GL_OrnamentsChipInfo对象
/// </summary>
[Serializable]
public class GL_OrnamentsChipInfo
{
    /// <summary>
    /// 饰品碎片信息
    /// </summary>
    public OrnamentsChipInfo ornamentsChipInfo = new OrnamentsChipInfo();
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
        // The chip record is a long, two ints and a tail; reading it first leaves the reader at
        // this wrapper's length short.
        this.ornamentsChipInfo.Read(reader);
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
        // Same delegation as Read: the chip record is written in full before the wrapper's tail.
        this.ornamentsChipInfo.Write(writer);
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
/// GL_OrnamentsAllInfo对象
/// </summary>
[Serializable]
public class GL_OrnamentsAllInfo
{
    /// <summary>
    /// 饰品碎片列表
    /// </summary>
    public List<OrnamentsChipInfo> ornamentsChipList = new List<OrnamentsChipInfo>();
    /// <summary>
    /// 饰品信息列表
    /// </summary>
    public List<OrnamentsInfo> ornamentsList = new List<OrnamentsInfo>();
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
            // Each list is preceded by a 32-bit count, and the chip list comes before the ornament
            // list; swapping the two blocks would misread every field after them.
            int count = reader.readInt();
            // A count of zero or below runs no iterations and leaves the list as it was.
            for (int i = 0; i < count; i++)
            {
                // A new record per entry, because each one is kept in the list; entries are
                // appended, so calling Read twice on one instance accumulates entries from both
                // messages.
                OrnamentsChipInfo info = new OrnamentsChipInfo();
                info.Read(reader);
                this.ornamentsChipList.Add(info);
            }
        }
        {
            // The second count prefix is read only after every chip record, tails included, has
            // been consumed.
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                OrnamentsInfo info = new OrnamentsInfo();
                info.Read(reader);
                this.ornamentsList.Add(info);
            }
        }
        // This record's own tail comes after both lists.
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
            // The count comes from the current list, so the prefix always equals the number of
            // records written after it; with 2 chips and 1 ornament the stream holds int 2, two
            // chip records, int 1, one ornament record, then the tail.
            int count = this.ornamentsChipList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                // Each element writes its own fields and its own tail; elements must be non-null
                // or the call throws here.
                this.ornamentsChipList[i].Write(writer);
            }
        }
        {
            int count = this.ornamentsList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                this.ornamentsList[i].Write(writer);
            }
        }
        // The tail rule is the same as in the wrapper classes, applied after both lists.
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
/// MysteryShopInfo对象
/// </summary>
public class MysteryShopInfo
{
    /// <summary>
    /// 秘密商店Id
    /// </summary>
    public int shopId;
    /// <summary>
    /// 是否已购买 1.已购买 0.未购买
    /// </summary>
    public int isBuy;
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
        // Two ints, shop id then purchase flag, then the tail; Write emits them in the same order.
        this.shopId = reader.readInt();
        this.isBuy = reader.readInt();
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
        writer.writeInt(this.shopId);
        writer.writeInt(this.isBuy);
        // An optionalSize of 0 short-circuits before optionalData is touched, so a null array
        // causes no error in that case.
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
/// NoticeInfoBean对象
/// </summary>
public class NoticeInfoBean
{
    /// <summary>
    /// 公告标题
    /// </summary>
    public string affiche;
    /// <summary>
    /// 公告信息
    /// </summary>
    public string notice;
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
        // The title is read before the body; both go through readUTF, and Write uses writeUTF in
        // the same order.
        this.affiche = reader.readUTF();
        this.notice = reader.readUTF();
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
        // The two strings must stay in title-then-body order to match Read.
        writer.writeUTF(this.affiche);
        writer.writeUTF(this.notice);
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
/// OffOnBean对象
/// </summary>
public class OffOnBean
{
    /// <summary>
    /// 开关ID
    /// </summary>
    public int offOnId;
    /// <summary>
    /// 开关标识 1 开启 2 关闭
    /// </summary>
    public int offOnFlag;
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
        // Id then flag, each a 32-bit int, followed by the tail.
        this.offOnId = reader.readInt();
        this.offOnFlag = reader.readInt();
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
        // The order must match Read: id, flag, then the tail.
        writer.writeInt(this.offOnId);
        writer.writeInt(this.offOnFlag);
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
/// OpenFunctionBean对象
/// </summary>
public class OpenFunctionBean
{
    /// <summary>
    /// 功能ID
    /// </summary>
    public int openFunctionId;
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
        // One int and then the tail; this is the whole record.
        this.openFunctionId = reader.readInt();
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
        // Writes the single id and then the tail under the usual agreement check.
        writer.writeInt(this.openFunctionId);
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
/// OrnamentsChipInfo对象
/// </summary>
public class OrnamentsChipInfo
{
    /// <summary>
    /// key
    /// </summary>
    public long key;
    /// <summary>
    /// OrnamentsChipItem Code
    /// </summary>
    public int code;
    /// <summary>
    /// 碎片数量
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
        // Key is a 64-bit read, code and count are 32-bit; GL_OrnamentsAllInfo and
        // GL_OrnamentsChipInfo both depend on this exact sequence.
        this.key = reader.readLong();
        this.code = reader.readInt();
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
        // Mirrors Read field by field: long key, int code, int count, then the tail.
        writer.writeLong(this.key);
        writer.writeInt(this.code);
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
/// OrnamentsInfo对象
/// </summary>
public class OrnamentsInfo
{
    /// <summary>
    /// key
    /// </summary>
    public long key;
    /// <summary>
    /// code
    /// </summary>
    public int itemId;
    /// <summary>
    /// 等级
    /// </summary>
    public int lv;
    /// <summary>
    /// 精炼等级
    /// </summary>
    public int refinelv;
    /// <summary>
    /// 经验
    /// </summary>
    public int exp;
    /// <summary>
    /// 武将Key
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
        // Six fixed fields in the order key, itemId, lv, refinelv, exp, heroKey, with longs at
        // both ends and four ints between, then the tail.
        this.key = reader.readLong();
        this.itemId = reader.readInt();
        this.lv = reader.readInt();
        this.refinelv = reader.readInt();
        this.exp = reader.readInt();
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
        // Records are packed with no field tags, so a field added here must be added at the same
        // position in Read.
        writer.writeLong(this.key);
        writer.writeInt(this.itemId);
        writer.writeInt(this.lv);
        writer.writeInt(this.refinelv);
        writer.writeInt(this.exp);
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
