/*
 * Holds the tower-climb progress reply and moves it to and from the byte stream through MsgReader
 * and MsgWriter. Read and Write walk the same sequence: ten ints, then six count-prefixed lists,
 * then a short-prefixed optional byte trailer. The first two lists hold plain ints, the next two
 * hold PassStar and the last two AddAtt, and each of those elements serializes itself. Both
 * methods must agree field for field, so a new field has to go at the same position in each. Read
 * adds to the lists already present rather than replacing them, so a fresh instance is expected.
 */
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// 爬塔信息同步
/// </summary>
public class GC_Climb_Info_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;

  /// <summary>
  /// 已通过楼层
  /// </summary>
  public int pass;

  /// <summary>
  /// 历史最高星星数
  /// </summary>
  public int historymaxstar;

  /// <summary>
  /// 历史最大通关副本ID
  /// </summary>
  public int historymaxpass;

  /// <summary>
  /// 今日最大星级
  /// </summary>
  public int todaymaxstar;

  /// <summary>
  /// 当前回合星数
  /// </summary>
  public int currentroundstar;

  /// <summary>
  /// 当前星数
  /// </summary>
  public int currentstar;

  /// <summary>
  /// 已重置次数
  /// </summary>
  public int resetcount;

  /// <summary>
  /// 上一场结果
  /// </summary>
  public int lastresult;

  /// <summary>
  /// 楼层状态
  /// </summary>
  public int status;

  /// <summary>
  /// 通关奖励
  /// </summary>
  public List<int> threeStepList = new List<int>();
  /// <summary>
  /// 通关奖励
  /// </summary>
  public List<int> passrewardids = new List<int>();
  /// <summary>
  /// 星级奖励
  /// </summary>
  public List<PassStar> passStarList = new List<PassStar>();
  /// <summary>
  /// 新星级奖励
  /// </summary>
  public List<PassStar> upPassStarList = new List<PassStar>();
  /// <summary>
  /// 属性列表
  /// </summary>
  public List<AddAtt> selectAttList = new List<AddAtt>();
  /// <summary>
  /// 已经加成的属性
  /// </summary>
  public List<AddAtt> addAttList = new List<AddAtt>();

  /// <summary>
  /// Length of the trailing optional block; Read stores whatever short it finds, including zero or
  /// a negative value.
  /// </summary>
  public short optionalSize;
  /// <summary>
  /// Bytes of the optional block; after Read this stays null, or keeps any earlier array, when the
  /// size read is zero or negative.
  /// </summary>
  public byte[] optionalData;


  /// <summary>
  /// Consumes fields strictly in wire order; reading one out of sequence would shift every later
  /// value.
  /// </summary>
  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    pass = reader.readInt();
    historymaxstar = reader.readInt();
    historymaxpass = reader.readInt();
    todaymaxstar = reader.readInt();
    currentroundstar = reader.readInt();
    currentstar = reader.readInt();
    resetcount = reader.readInt();
    lastresult = reader.readInt();
    status = reader.readInt();
    // Each list is preceded by its element count; a count of zero or less adds nothing because the
    // loop body never runs.
    int count1 = reader.readInt();
    for (int i = 0; i < count1; i++) {
      threeStepList.Add(reader.readInt());
    }
    int count2 = reader.readInt();
    for (int i = 0; i < count2; i++) {
      passrewardids.Add(reader.readInt());
    }
    int count3 = reader.readInt();
    for (int i = 0; i < count3; i++) {
      // Each PassStar reads its own bytes from the same reader, so the cursor moves past one
      // element before the next starts.
      PassStar vo = new PassStar();
      vo.Read(reader);
      passStarList.Add(vo);
    }
    int count4 = reader.readInt();
    for (int i = 0; i < count4; i++) {
      PassStar vo = new PassStar();
      vo.Read(reader);
      upPassStarList.Add(vo);
    }
    int count5 = reader.readInt();
    for (int i = 0; i < count5; i++) {
      AddAtt vo = new AddAtt();
      vo.Read(reader);
      selectAttList.Add(vo);
    }
    int count6 = reader.readInt();
    for (int i = 0; i < count6; i++) {
      AddAtt vo = new AddAtt();
      vo.Read(reader);
      addAttList.Add(vo);
    }

    // For example, a size of 5 pulls the next 5 bytes, while a size of 0 or -1 reads nothing more.
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  /// <summary>
  /// Emits the same sequence Read expects, so a message written here reads back into one with the
  /// same values.
  /// </summary>
  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeInt(pass);
    writer.writeInt(historymaxstar);
    writer.writeInt(historymaxpass);
    writer.writeInt(todaymaxstar);
    writer.writeInt(currentroundstar);
    writer.writeInt(currentstar);
    writer.writeInt(resetcount);
    writer.writeInt(lastresult);
    writer.writeInt(status);

    // Prefixes come from the current list sizes; for example, three entries write 3 followed by
    // three ints.
    int count1 = threeStepList.Count;
    writer.writeInt(count1);
    for (int i = 0; i < count1; i++) {
      writer.writeInt(threeStepList[i]);
    }
    int count2 = passrewardids.Count;
    writer.writeInt(count2);
    for (int i = 0; i < count2; i++) {
      writer.writeInt(passrewardids[i]);
    }
    int count3 = passStarList.Count;
    writer.writeInt(count3);
    for (int i = 0; i < count3; i++) {
      passStarList[i].Write(writer);
    }
    int count4 = upPassStarList.Count;
    writer.writeInt(count4);
    for (int i = 0; i < count4; i++) {
      upPassStarList[i].Write(writer);
    }
    int count5 = selectAttList.Count;
    writer.writeInt(count5);
    for (int i = 0; i < count5; i++) {
      selectAttList[i].Write(writer);
    }
    int count6 = addAttList.Count;
    writer.writeInt(count6);
    for (int i = 0; i < count6; i++) {
      addAttList[i].Write(writer);
    }

    // The trailer goes out only when size and array agree; optionalSize 4 with a 3-byte array, or
    // any size with a null array, writes just 0 so the reader skips it.
    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
