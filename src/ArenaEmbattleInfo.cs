/// <summary>
/// Holds a long key, a slot index and a hero id, read and written in that order. An optional byte
/// trailer follows, written with length 0 unless optionalSize is nonzero and equals the array
/// length.
/// </summary>
public class ArenaEmbattleInfo {
// 字段定义
// ----------------------------------------------
public long heroKey;
public int index;
public int heroId;
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    heroKey = reader.readLong();
    index = reader.readInt();
    heroId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeLong(heroKey);
    writer.writeInt(index);
    writer.writeInt(heroId);
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
