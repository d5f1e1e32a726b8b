/*
 * Encodes and decodes a record of an int type and five string parameters in declaration order,
 * then an optional byte trailer. Read and Write must match field for field.
 */
using System;

public class AuditionBattleInfo {
// 字段定义
// ----------------------------------------------
public int type;
public String param1;
public String param2;
public String param3;
public String param4;
public String param5;
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    type = reader.readInt();
    param1 = reader.readUTF();
    param2 = reader.readUTF();
    param3 = reader.readUTF();
    param4 = reader.readUTF();
    param5 = reader.readUTF();
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeInt(type);
    writer.writeUTF(param1);
    writer.writeUTF(param2);
    writer.writeUTF(param3);
    writer.writeUTF(param4);
    writer.writeUTF(param5);
    // Trailer length 0 is sent unless optionalSize is nonzero and equals optionalData.Length. For
    // example, size 2 with null data writes 0 and no bytes.
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
