/*
 * Reward records: a single reward entry, a reward list, and a reward list tagged with a card id,
 * each reading and writing through MsgReader and MsgWriter in mirrored order. The two list records
 * hand each element to RewardData's own Read and Write and prefix the list with its count. Each
 * record ends with a short tail length and, when it is positive, that many bytes.
 */
using System.Collections.Generic;

/// <summary>
/// RewardDataBase对象
/// </summary>
public class RewardDataBase
{
    /// <summary>
    /// 奖励类型
    /// </summary>
    public int rewardKind;
    /// <summary>
    /// 奖励Id
    /// </summary>
    public int rewardId;
    /// <summary>
    /// 奖励数
    /// </summary>
    public int rewardCount;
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
        // Kind, id and count are three ints in that order, then the tail.
        this.rewardKind = reader.readInt();
        this.rewardId = reader.readInt();
        this.rewardCount = reader.readInt();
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
        writer.writeInt(this.rewardKind);
        writer.writeInt(this.rewardId);
        writer.writeInt(this.rewardCount);
        // The tail is written only when size, array and length agree, else as a single 0.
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
/// RewardsInfo对象
/// </summary>
public class RewardsInfo
{
    /// <summary>
    /// 扩展数据
    /// </summary>
    public List<RewardData> rewardDataList = new List<RewardData>();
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
            // The list is the record's only content before the tail, and its count prefix comes
            // first.
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                // Entries are appended, so reading twice into one instance merges both lists.
                RewardData info = new RewardData();
                info.Read(reader);
                this.rewardDataList.Add(info);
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
            // Example: two rewards write int 2, two RewardData records, then the tail.
            int count = this.rewardDataList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                this.rewardDataList[i].Write(writer);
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
/// RewardsList对象
/// </summary>
public class RewardsList
{
    /// <summary>
    /// id
    /// </summary>
    public int cardId;
    /// <summary>
    /// 扩展数据
    /// </summary>
    public List<RewardData> rewardDataList = new List<RewardData>();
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
        // cardId comes before the list, unlike RewardsInfo where the count comes first.
        this.cardId = reader.readInt();
        {
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                RewardData info = new RewardData();
                info.Read(reader);
                this.rewardDataList.Add(info);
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
        // Card id, count, entries, tail: the same order Read expects.
        writer.writeInt(this.cardId);
        {
            int count = this.rewardDataList.Count;
            writer.writeInt(count);
            for (int i = 0; i < count; i++)
            {
                this.rewardDataList[i].Write(writer);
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
