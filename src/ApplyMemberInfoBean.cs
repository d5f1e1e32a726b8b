/*
 * Encodes and decodes a member record: a long id, an icon int, a name string and three ints. Read
 * and Write use one shared order and end with an optional byte trailer.
 */
using System;

public class ApplyMemberInfoBean {
// 字段定义
// ----------------------------------------------
public long uid;
public int headIcon;
public String roleName;
public int roleLv;
public int vipLv;
public int fightPower;
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    uid = reader.readLong();
    headIcon = reader.readInt();
    roleName = reader.readUTF();
    roleLv = reader.readInt();
    vipLv = reader.readInt();
    fightPower = reader.readInt();
    // Read fetches trailer bytes only for a positive length; otherwise optionalData keeps its
    // previous value.
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeLong(uid);
    writer.writeInt(headIcon);
    writer.writeUTF(roleName);
    writer.writeInt(roleLv);
    writer.writeInt(vipLv);
    writer.writeInt(fightPower);
    // A size that is zero or disagrees with the array is sent as 0, so the reader stays aligned.
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
