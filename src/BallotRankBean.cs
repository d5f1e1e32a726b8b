/*
 * Encodes and decodes a ranking row of a name string and two ints, in that order, then an optional
 * byte trailer that Read fetches only for a positive length.
 */
using System;

public class BallotRankBean {
// 字段定义
// ----------------------------------------------
public String name;
public int BallotCode;
public int rank;
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    name = reader.readUTF();
    BallotCode = reader.readInt();
    rank = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeUTF(name);
    writer.writeInt(BallotCode);
    writer.writeInt(rank);
    // A zero size, a null array or a length mismatch all send trailer length 0.
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
