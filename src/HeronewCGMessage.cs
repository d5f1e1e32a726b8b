//自动生成
using UnityEngine;

public class HeronewCGMessage : CGMessage
{
    #region CG methods

    public HeronewCGMessage()
    {
    }
    /// <summary>
    /// 碎片信息列表-11300
    /// </summary>
    public static void CG_HeroFragment_ShowList(bool needWait = true)
    {
        // Same send pattern as the other sender classes: it obtains a writer for the ID, writes
        // the arguments in order, appends a short 0 and sends.
        msgWriter = ObtainWriter(11300);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 人物进阶-合成-11305
    /// </summary>
    public static void CG_Compose_HeroInfo(long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(11305);
        // key is written as a long; 11306 and 11311 use the same single-long layout and differ
        // only by ID.
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 人物进阶-养成-11306
    /// </summary>
    public static void CG_UpTrait_HeroInfo(long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(11306);
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 人物进阶-升级|一键升级-11307
    /// </summary>
    public static void CG_LevelUp_HeroInfo(long key, int isAutomatic, bool needWait = true)
    {
        msgWriter = ObtainWriter(11307);
        // key comes before isAutomatic. isAutomatic is an int, not a bool, and is sent as given.
        msgWriter.writeLong(key);
        msgWriter.writeInt(isAutomatic);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 人物进阶-进阶-11311
    /// </summary>
    public static void CG_UpStep_HeroInfo(long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(11311);
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 转换碎片-11309
    /// </summary>
    public static void CG_Convert_HeroFragment(int times, int heroId, bool needWait = true)
    {
        msgWriter = ObtainWriter(11309);
        // times comes before heroId. Both are ints, so swapped arguments compile and reach the
        // receiver reversed.
        msgWriter.writeInt(times);
        msgWriter.writeInt(heroId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 换人-11312
    /// </summary>
    public static void CG_Change_Hero(int index, long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(11312);
        // Mixed layout: an int index first, then a long key; the receiver must read them in this
        // same order.
        msgWriter.writeInt(index);
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 交换角色位置-11314
    /// </summary>
    public static void CG_Exchange_Hero_Index(int index1, int index2, bool needWait = true)
    {
        msgWriter = ObtainWriter(11314);
        // index1 and index2 are written as two ints in argument order.
        msgWriter.writeInt(index1);
        msgWriter.writeInt(index2);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    #endregion
}
