/*
 * Encodes and decodes one boss damage ranking row: a long key, a name, a rank, a long damage total
 * and four ints. Read and Write use one shared order, and the row ends with an optional byte
 * trailer.
 */
using System;

public class BossHurtRank {
// 字段定义
// ----------------------------------------------
public long rolekey;
public String nickname;
public int ranking;
public long hurt;
public int image;
public int lv;
public int vip;
public int fightPower;
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    rolekey = reader.readLong();
    nickname = reader.readUTF();
    ranking = reader.readInt();
    // hurt is a long on the wire while fightPower is an int, so the read and write calls must keep
    // those widths.
    hurt = reader.readLong();
    image = reader.readInt();
    lv = reader.readInt();
    vip = reader.readInt();
    fightPower = reader.readInt();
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
    writer.writeInt(fightPower);
    // Trailer length 0 is sent unless the size is nonzero and matches optionalData.Length.
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
