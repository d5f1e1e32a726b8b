/// <summary>
/// Serializes one hero entry: a key, three ints, a long power and one byte flag, in that order,
/// then an optional trailer. ArenaInfo reads and writes it as an element of its hero list, so this
/// layout must match what that list expects. Write sends trailer length 0 unless optionalSize is
/// nonzero and matches optionalData.Length.
/// </summary>
public class ArenaHeroInfo {
// 字段定义
// ----------------------------------------------
public long key;
public int heroId;
public int lv;
public int traitLv;
public long fightPower;
public byte pvpbattle;
// 可选数据
public short optionalSize;
public byte[] optionalData;
// ----------------------------------------------
// 解码方法
public void Read(MsgReader reader) {
    key = reader.readLong();
    heroId = reader.readInt();
    lv = reader.readInt();
    traitLv = reader.readInt();
    fightPower = reader.readLong();
    pvpbattle = reader.readByte();
    optionalSize = reader.readShort();
    if(optionalSize>0)
	    optionalData = reader.readBytes(optionalSize);
}

// 编码方法
public void Write(MsgWriter writer) {
    writer.writeLong(key);
    writer.writeInt(heroId);
    writer.writeInt(lv);
    writer.writeInt(traitLv);
    writer.writeLong(fightPower);
    writer.writeByte(pvpbattle);
    if(optionalSize==0||optionalData==null||optionalData.Length!=optionalSize){
        writer.writeShort((short)0);
    }else{
    writer.writeShort(optionalSize);
	    writer.writeBytes(optionalData);
	}
}
}
