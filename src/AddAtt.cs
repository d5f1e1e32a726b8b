/// <summary>
/// Carries three int attribute values and an optional byte trailer in one field order shared by
/// Read and Write. Write sends trailer length 0 unless optionalSize is nonzero and equals
/// optionalData.Length, and Read fetches bytes only for a positive length.
/// </summary>
public class AddAtt {
// 字段定义
// ----------------------------------------------
public int attid;
public int atttype;
public int attvalue;
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    attid = reader.readInt();
    atttype = reader.readInt();
    attvalue = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeInt(attid);
    writer.writeInt(atttype);
    writer.writeInt(attvalue);
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
