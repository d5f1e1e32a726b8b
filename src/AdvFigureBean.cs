/// <summary>
/// Serializes a long picture id and an int order, then an optional byte trailer. Read and Write
/// must keep the same order, and an empty or mismatched trailer is written as length 0.
/// </summary>
public class AdvFigureBean {
// 字段定义
// ----------------------------------------------
public long picId;
public int orders;
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    picId = reader.readLong();
    orders = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeLong(picId);
    writer.writeInt(orders);
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
