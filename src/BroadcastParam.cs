/*
 * Encodes and decodes the single string parameter used in Broadcast's parameter list, followed by
 * an optional byte trailer.
 */
using System;

public class BroadcastParam {
// 字段定义
// ----------------------------------------------
public String param;
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    param = reader.readUTF();
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeUTF(param);
    // Sends length 0 unless optionalSize is nonzero and equals optionalData.Length.
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
