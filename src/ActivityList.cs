/*
 * Encodes and decodes one activity list record: six ints, three strings, then an optional byte
 * trailer. Read and Write walk the fields in the same order, and that order is the wire format.
 */
using System;

public class ActivityList {
// 字段定义
// ----------------------------------------------
public int operType;
public int modelType;
public int activityId;
public int isHot;
public int activityType;
public int type;
public String activityName;
public String activityNotice;
public String activityPic;
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    operType = reader.readInt();
    modelType = reader.readInt();
    activityId = reader.readInt();
    isHot = reader.readInt();
    activityType = reader.readInt();
    type = reader.readInt();
    activityName = reader.readUTF();
    activityNotice = reader.readUTF();
    activityPic = reader.readUTF();
    // A trailer length of 0 or less leaves optionalData unchanged, which is null on a new
    // instance.
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeInt(operType);
    writer.writeInt(modelType);
    writer.writeInt(activityId);
    writer.writeInt(isHot);
    writer.writeInt(activityType);
    writer.writeInt(type);
    writer.writeUTF(activityName);
    writer.writeUTF(activityNotice);
    writer.writeUTF(activityPic);
    // Length 0 is written when the size is zero, the array is null or its length differs. For
    // example, size 4 with a 3-byte array sends no bytes.
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
