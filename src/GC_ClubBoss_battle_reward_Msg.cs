/*
 * Carries a feedback code followed by three ints, honor, hurt and diamond, then the optional byte
 * trailer. Read and Write list the four ints in the same order, and reordering either one alone
 * would swap values on the wire.
 */
using UnityEngine;


/// <summary>
/// 军团BOSS战斗结算奖励 战斗数据,战斗模块用
/// </summary>
public class GC_ClubBoss_battle_reward_Msg
{
  /// <summary>
  /// 反馈码.
  /// </summary>
  public int feedback;
  /// <summary>
  /// 军团荣誉
  /// </summary>
  public int honor;
  /// <summary>
  /// 伤害值
  /// </summary>
  public int hurt;
  /// <summary>
  /// 元宝
  /// </summary>
  public int diamond;

  public short optionalSize;
  public byte[] optionalData;


  public void Read(MsgReader reader) {
    feedback = reader.readInt();
    honor = reader.readInt();
    hurt = reader.readInt();
    diamond = reader.readInt();

    // Only a positive size reads bytes; otherwise optionalData keeps its prior value.
    optionalSize = reader.readShort();
    if (optionalSize > 0) {
      optionalData = reader.readBytes(optionalSize);
    }
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(feedback);
    writer.writeInt(honor);
    writer.writeInt(hurt);
    writer.writeInt(diamond);

    if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
      writer.writeShort(0);
    } else {
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
