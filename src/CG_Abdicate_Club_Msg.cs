/// <summary>
/// Serializes a long uid and an int clubId, in that order, plus an optional byte trailer. Write
/// sends the trailer with length 0 unless optionalSize is nonzero and equals optionalData.Length,
/// and Read fetches trailer bytes only for a positive length.
/// </summary>
public class CG_Abdicate_Club_Msg {
// 字段定义
// ----------------------------------------------
public long uid;
public int clubId;
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    uid = reader.readLong();
    clubId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeLong(uid);
    writer.writeInt(clubId);
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
