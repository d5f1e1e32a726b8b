/*
 * Encodes and decodes an arena entry: scalar fields first, then the nested RolePet, then a counted
 * list of ArenaHeroInfo, then an optional byte trailer. Read and Write visit these in the same
 * order, and that order is the only thing that separates them on the wire.
 */
using System;
using System.Collections.Generic;

public class ArenaInfo {
// 字段定义
// ----------------------------------------------
public long roleKey;
public String name;
public int image;
public int lv;
public int vipLevel;
public long fightPower;
public int rank;
public String clubName;
public int worshipNum;
public List<ArenaHeroInfo> arenaHeroList = new List<ArenaHeroInfo>();
/// <summary>
/// Created up front so Read can decode into it directly; if it is set to null, Read and Write
/// throw.
/// </summary>
public RolePet godBeast = new RolePet();
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    roleKey = reader.readLong();
    name = reader.readUTF();
    image = reader.readInt();
    lv = reader.readInt();
    vipLevel = reader.readInt();
    fightPower = reader.readLong();
    rank = reader.readInt();
    clubName = reader.readUTF();
    worshipNum = reader.readInt();
    // The pet is decoded before the hero list, even though the list field is declared first. Write
    // keeps the same order, and swapping either side misreads every later field.
    godBeast.Read(reader);

    // Heroes are appended, so Read expects an empty list. A count of 0 yields no entries.
    int arenaHeroListSize = reader.readInt();
    for (int i = 0; i < arenaHeroListSize; i++) {
        ArenaHeroInfo arenaHeroListBean = new ArenaHeroInfo();
        arenaHeroListBean.Read(reader);
        arenaHeroList.Add(arenaHeroListBean);
    }
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeLong(roleKey);
    writer.writeUTF(name);
    writer.writeInt(image);
    writer.writeInt(lv);
    writer.writeInt(vipLevel);
    writer.writeLong(fightPower);
    writer.writeInt(rank);
    writer.writeUTF(clubName);
    writer.writeInt(worshipNum);
    godBeast.Write(writer);

    int arenaHeroListSize = arenaHeroList.Count;
    writer.writeInt(arenaHeroListSize);
    for (int i = 0; i < arenaHeroListSize; i++) {
        ArenaHeroInfo arenaHeroListBean = arenaHeroList[i];
        arenaHeroListBean.Write(writer);
    }
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
