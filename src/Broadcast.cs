/*
 * Encodes and decodes a broadcast entry: type, priority, a trigger id string, a count and three
 * long time values, then a counted list of BroadcastParam, then an optional byte trailer. Read and
 * Write walk this sequence identically, and each parameter is handled by BroadcastParam's own
 * methods.
 */
using System;
using System.Collections.Generic;

public class Broadcast {
// 字段定义
// ----------------------------------------------
public int type;
public int priority;
public String triggerid;
public int count;
public long intervaltime;
public long createtime;
public long invalidtime;
// 参数
public List<BroadcastParam> paramList = new List<BroadcastParam>();
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    type = reader.readInt();
    priority = reader.readInt();
    triggerid = reader.readUTF();
    count = reader.readInt();
    intervaltime = reader.readLong();
    createtime = reader.readLong();
    invalidtime = reader.readLong();

    // The list length comes first as an int. Entries are appended, so decode into a new instance;
    // a count of 0 or less adds none.
    int paramListSize = reader.readInt();
    for (int i = 0; i < paramListSize; i++) {
        BroadcastParam paramListBean = new BroadcastParam();
        paramListBean.Read(reader);
        paramList.Add(paramListBean);
    }
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeInt(type);
    writer.writeInt(priority);
    writer.writeUTF(triggerid);
    writer.writeInt(count);
    writer.writeLong(intervaltime);
    writer.writeLong(createtime);
    writer.writeLong(invalidtime);

    int paramListSize = paramList.Count;
    writer.writeInt(paramListSize);
    for (int i = 0; i < paramListSize; i++) {
        BroadcastParam paramListBean = paramList[i];
        paramListBean.Write(writer);
    }
    // Trailer length 0 is sent when the size is zero, the array is null or the lengths differ.
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
