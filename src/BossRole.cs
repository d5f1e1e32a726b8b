/*
 * Encodes and decodes a boss ranking row. It starts with the same fields as BossHurtRank but has
 * no trailing power field, so neither can be decoded as the other.
 */
using System;

public class BossRole {
// 字段定义
// ----------------------------------------------
public long rolekey;
public String nickname;
public int ranking;
public long hurt;
public int image;
public int lv;
public int vip;
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    rolekey = reader.readLong();
    nickname = reader.readUTF();
    ranking = reader.readInt();
    hurt = reader.readLong();
    image = reader.readInt();
    lv = reader.readInt();
    vip = reader.readInt();
    // Read fetches trailer bytes only for a positive length. Write below sends 0 unless the size
    // is nonzero and matches the array.
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeLong(rolekey);
    writer.writeUTF(nickname);
    writer.writeInt(ranking);
    writer.writeLong(hurt);
    writer.writeInt(image);
    writer.writeInt(lv);
    writer.writeInt(vip);
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
