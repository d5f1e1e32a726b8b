/// <summary>
/// Serializes an int code, an int rank and a long time, in that order, then an optional byte
/// trailer. Write sends length 0 when the size is zero or does not match the array, and Read
/// fetches bytes only for a positive length.
/// </summary>
public class BallotBean {
// 字段定义
// ----------------------------------------------
public int BallotCode;
public int rank;
public long time;
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    BallotCode = reader.readInt();
    rank = reader.readInt();
    time = reader.readLong();
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeInt(BallotCode);
    writer.writeInt(rank);
    writer.writeLong(time);
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
