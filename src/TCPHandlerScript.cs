/// <summary>
/// Defines request message bodies that turn their public fields into a byte stream and back. Each
/// class pairs a Read that fills its fields from a MsgReader with a Write that sends the same
/// fields to a MsgWriter in the same order. Every message ends with the same optional trailer: a
/// short length followed by that many raw bytes. Nothing is shared between classes or instances.
/// The only rule between the two methods is that Read must consume exactly what the matching Write
/// emits, in the same sequence.
/// </summary>
public class CG_LevelUp_HeroInfo_Msg {
	public long key;
	public int isAutomatic;
	
	/// <summary>
	/// Length of the trailer bytes. Read sets it from the stream. Write only trusts it when it
	/// equals optionalData.Length, so the two must be set together.
	/// </summary>
	public short optionalSize;
	/// <summary>
	/// Stays null unless Read sees a positive trailer length or a caller assigns it.
	/// </summary>
	public byte[] optionalData = null;
	
	public CG_LevelUp_HeroInfo_Msg() {	
		
	}	
	/// <summary>
	/// Field order is key, then isAutomatic, then the trailer. A peer that writes them in any other
	/// order would have its values shifted into the wrong fields.
	/// </summary>
	public void Read(MsgReader reader){
		key = reader.readLong();
		isAutomatic = reader.readInt();
		
		optionalSize = reader.readShort();
		// A zero or negative length skips the byte read. optionalData then keeps whatever it held
		// before: null on a fresh instance, or the previous payload if the instance is reused.
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	/// <summary>
	/// Mirrors Read exactly: the long key, the int isAutomatic, then the trailer.
	/// </summary>
	public void Write(MsgWriter writer){
		
		writer.writeLong(key);
		writer.writeInt(isAutomatic);
		
		// Sends an empty trailer unless size and array agree. For example, optionalSize 3 with a
		// 3-byte array writes 3 and the bytes. The same size with a 4-byte array, or with a null
		// array, writes only 0. A negative optionalSize can never equal an array length, so it
		// also ends up as 0.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// Carries no fields of its own, so its encoding is only the optional trailer.
/// </summary>
public class CG_Loading_Role_Msg {
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Loading_Role_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		// The whole body is the trailer. A stream holding just a zero short yields an instance
		// with optionalData left null.
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		
		// With no other fields, an empty trailer makes the entire message a single zero short.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// Sends two ints, id before times, ahead of the trailer.
/// </summary>
public class CG_Lottery_Msg {
	public int id;
	public int times;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Lottery_Msg() {	
		
	}	
	/// <summary>
	/// id is read before times. Both are plain ints with no range check, so zero or negative values
	/// pass through unchanged.
	/// </summary>
	public void Read(MsgReader reader){
		id = reader.readInt();
		times = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(id);
		writer.writeInt(times);
		
		// Gives the same trailer result as every other Write here: mismatched or absent data
		// becomes a zero length with no bytes after it.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A trailer-only message, encoded the same way as CG_Loading_Role_Msg.
/// </summary>
public class CG_Mammon_Betting_Msg {
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Mammon_Betting_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		// The short length is the only thing read. Positive values pull that many bytes; other
		// values leave the array untouched.
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// Another trailer-only message with no fields before the optional bytes.
/// </summary>
public class CG_Mammon_Broad_Msg {
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Mammon_Broad_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		
		// If optionalData is null, a zero length is written even when optionalSize is nonzero.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// The string affiche goes before the int clubId, so the string's encoding is decided by the reader
/// and writer pair.
/// </summary>
public class CG_Modify_Club_Affiche_Msg {
	public string affiche;
	public int clubId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Modify_Club_Affiche_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The string comes first. How its length is framed is up to MsgReader.readUTF, and it must
		// agree with MsgWriter.writeUTF on the sending side.
		affiche = reader.readUTF();
		clubId = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		// Write keeps Read's order, string then int, before the trailer.
		writer.writeUTF(affiche);
		writer.writeInt(clubId);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// Four ints in the order limitCond, limitLv, clubId, limitVip. Here clubId is third, not first as
/// in most of the club messages.
/// </summary>
public class CG_Modify_Club_Apply_Msg {
	public int limitCond;
	public int limitLv;
	public int clubId;
	public int limitVip;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Modify_Club_Apply_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// These four reads must stay in this exact order. Swapping two of them would silently
		// exchange their values, because all of them are ints of the same width.
		limitCond = reader.readInt();
		limitLv = reader.readInt();
		clubId = reader.readInt();
		limitVip = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		// Writes the same four ints in the same order as Read, followed by the trailer.
		writer.writeInt(limitCond);
		writer.writeInt(limitLv);
		writer.writeInt(clubId);
		writer.writeInt(limitVip);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// Same shape as CG_Modify_Club_Affiche_Msg: a string clubName, then the int clubId, then the
/// trailer.
/// </summary>
public class CG_Modify_Club_Name_Msg {
	public string clubName;
	public int clubId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Modify_Club_Name_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The name string is read before the id.
		clubName = reader.readUTF();
		clubId = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeUTF(clubName);
		writer.writeInt(clubId);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A string notice followed by the int clubId and the trailer, laid out like the other club text
/// edits.
/// </summary>
public class CG_Modify_Club_Notice_Msg {
	public string notice;
	public int clubId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Modify_Club_Notice_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The text field is read first and the club id after it.
		notice = reader.readUTF();
		clubId = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeUTF(notice);
		writer.writeInt(clubId);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A trailer-only message.
/// </summary>
public class CG_Open_Charge_Msg {
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Open_Charge_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		// Only the trailer length and its optional bytes are read.
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A trailer-only message laid out like CG_Open_Charge_Msg.
/// </summary>
public class CG_Open_First_Charge_Msg {
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Open_First_Charge_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		
		// With no other fields, this check alone decides whether anything beyond a zero short is
		// written.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single int id ahead of the trailer.
/// </summary>
public class CG_Open_Pet_Msg {
	public int id;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Open_Pet_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The id is read as an int before the trailer length.
		id = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(id);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// Carries a single int clubId before the trailer.
/// </summary>
public class CG_Out_Club_Msg {
	public int clubId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Out_Club_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The clubId int is read first, then the trailer length.
		clubId = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(clubId);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// Carries a single long roleId before the trailer, so its leading field is wider than the int ids
/// in the messages nearby.
/// </summary>
public class CG_PVP_Battle_Msg {
	public long roleId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_PVP_Battle_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// Reads the long first. A peer that sent an int here would misalign every later read,
		// including the trailer length.
		roleId = reader.readLong();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeLong(roleId);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single long pvpBattleId, then the trailer.
/// </summary>
public class CG_PVP_Battle_Report_Msg {
	public long pvpBattleId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_PVP_Battle_Report_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The long id is read before the trailer.
		pvpBattleId = reader.readLong();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeLong(pvpBattleId);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single int rewardid, then the trailer.
/// </summary>
public class CG_Pass_Reward_Msg {
	public int rewardid;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Pass_Reward_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The int reward id is read first.
		rewardid = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(rewardid);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single int fashionDressId, then the trailer. Same layout as CG_Pet_Unlock_Dress_Msg.
/// </summary>
public class CG_Pet_Change_Dress_Msg {
	public int fashionDressId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Pet_Change_Dress_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The dress id comes before the trailer length.
		fashionDressId = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(fashionDressId);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// Byte-for-byte the same layout as CG_Pet_Change_Dress_Msg: one int, then the trailer.
/// </summary>
public class CG_Pet_Unlock_Dress_Msg {
	public int fashionDressId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Pet_Unlock_Dress_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The int id is read before the trailer.
		fashionDressId = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(fashionDressId);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A trailer-only message.
/// </summary>
public class CG_Pet_Up_Msg {
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Pet_Up_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		// A positive length reads the payload; anything else keeps the existing array.
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single int waveId, then the trailer. Same layout as CG_Reset_WaveInfo_Msg.
/// </summary>
public class CG_Pvp_CheckInfo_Msg {
	public int waveId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Pvp_CheckInfo_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The int wave id is read before the trailer.
		waveId = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(waveId);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single long heroKey, then the trailer.
/// </summary>
public class CG_QuickDress_Equip_Msg {
	public long heroKey;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_QuickDress_Equip_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The long hero key is read first.
		heroKey = reader.readLong();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeLong(heroKey);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single long equipKey, then the trailer.
/// </summary>
public class CG_QuickStreng_Equip_Msg {
	public long equipKey;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_QuickStreng_Equip_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The long equip key is read first.
		equipKey = reader.readLong();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeLong(equipKey);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single int clubId, then the trailer. Same layout as CG_Out_Club_Msg and CG_Replace_Lead_Msg.
/// </summary>
public class CG_Quit_Club_Msg {
	public int clubId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Quit_Club_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The int clubId is read first.
		clubId = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(clubId);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A trailer-only message.
/// </summary>
public class CG_ReFresh_Club_Name_Msg {
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_ReFresh_Club_Name_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		// Only the trailer is read.
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A trailer-only message.
/// </summary>
public class CG_ReFreshname_Msg {
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_ReFreshname_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		
		// An empty trailer makes the whole message one zero short.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single long key, then the trailer. Same layout as CG_Receive_Annex_Msg.
/// </summary>
public class CG_Read_Email_Msg {
	public long key;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Read_Email_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The long key is read before the trailer length.
		key = reader.readLong();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeLong(key);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single long key, then the trailer.
/// </summary>
public class CG_Receive_Annex_Msg {
	public long key;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Receive_Annex_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The long key is read first.
		key = reader.readLong();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeLong(key);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A trailer-only message.
/// </summary>
public class CG_Red_Point_Msg {
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Red_Point_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		// Only the trailer is read.
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A trailer-only message.
/// </summary>
public class CG_Ref_Prop_Msg {
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Ref_Prop_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		// Only the trailer is read.
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single long ornamentsKey, then the trailer.
/// </summary>
public class CG_Refine_Ornaments_Msg {
	public long ornamentsKey;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Refine_Ornaments_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The long key is read first.
		ornamentsKey = reader.readLong();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeLong(ornamentsKey);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A trailer-only message.
/// </summary>
public class CG_Refresh_MysteryShop_Msg {
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Refresh_MysteryShop_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		// Only the trailer is read.
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single int shopType, then the trailer.
/// </summary>
public class CG_Refresh_SpecialPriceShop_Msg {
	public int shopType;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Refresh_SpecialPriceShop_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The int shopType is read first.
		shopType = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(shopType);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// The only message here with a repeated field. An int count and that many longs come first, then
/// clubId, then the trailer. The wire order differs from the order the fields are declared in.
/// </summary>
public class CG_Reject_Apply_Msg {
	public int clubId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	/// <summary>
	/// Created empty with the instance. Read appends to it and never clears it, so reading twice
	/// into the same instance keeps the earlier ids.
	/// </summary>
	public System.Collections.Generic.List<long> uidList = new System.Collections.Generic.List<long>();
	public CG_Reject_Apply_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		// The count prefix controls the loop. For example, a count of 2 reads two longs, while a
		// zero or negative count reads none.
		int _uidListListCount = reader.readInt();
		for(int i = 0 ; i < _uidListListCount; i++){
			// Appends each long in stream order, so list order matches wire order.
			uidList.Add(reader.readLong());
		}
		// clubId follows the list, so it can only be read once every listed long has been
		// consumed.
		clubId = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		// The count comes from the list's current size. Write sends exactly the ids present, with
		// no separate length field to keep in step.
		int _uidListCount = uidList.Count;
		writer.writeInt(_uidListCount);
		for(int i = 0 ; i < _uidListCount; i++){
			writer.writeLong(uidList[i]);
		}
		// Written after the list to match Read's order.
		writer.writeInt(clubId);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single string name, then the trailer.
/// </summary>
public class CG_Rename_Msg {
	public string name;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Rename_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The name string is read before the trailer length.
		name = reader.readUTF();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeUTF(name);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single int clubId, then the trailer.
/// </summary>
public class CG_Replace_Lead_Msg {
	public int clubId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Replace_Lead_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The int clubId is read first.
		clubId = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(clubId);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A trailer-only message.
/// </summary>
public class CG_Reset_Climb_Msg {
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Reset_Climb_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		// Only the trailer is read.
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single int waveId, then the trailer.
/// </summary>
public class CG_Reset_WaveInfo_Msg {
	public int waveId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Reset_WaveInfo_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The int wave id is read first.
		waveId = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(waveId);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A long giftKey, then an int chargeFeeOper, then the trailer.
/// </summary>
public class CG_Rob_ChargeFee_Msg {
	public long giftKey;
	public int chargeFeeOper;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Rob_ChargeFee_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The long is read before the int. Reversing them would shift the boundary of each value.
		giftKey = reader.readLong();
		chargeFeeOper = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		// Writes the long first and the int second, matching Read.
		writer.writeLong(giftKey);
		writer.writeInt(chargeFeeOper);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A long bindPassportId, then a string bindUniqueKey, then the trailer.
/// </summary>
public class CG_Role_Bind_Msg {
	public long bindPassportId;
	public string bindUniqueKey;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Role_Bind_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The long comes before the string. The string's framing is set by readUTF, so the trailer
		// starts wherever that read finishes.
		bindPassportId = reader.readLong();
		bindUniqueKey = reader.readUTF();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		// Writes the long before the string, matching Read.
		writer.writeLong(bindPassportId);
		writer.writeUTF(bindUniqueKey);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single int attid, then the trailer.
/// </summary>
public class CG_Select_Att_Msg {
	public int attid;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Select_Att_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The int attid is read first.
		attid = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(attid);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single string clumName, then the trailer.
/// </summary>
public class CG_Search_Club_Msg {
	public string clumName;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Search_Club_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The string is read before the trailer length.
		clumName = reader.readUTF();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeUTF(clumName);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A trailer-only message.
/// </summary>
public class CG_Select_Buff_Msg {
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Select_Buff_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		
		// Only the trailer is read.
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single int id, then the trailer. Same layout as CG_Open_Pet_Msg.
/// </summary>
public class CG_Select_Pet_Msg {
	public int id;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Select_Pet_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The int id is read first.
		id = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(id);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// Two longs, roleKey then herokey, then the trailer.
/// </summary>
public class CG_Select_RoleHero_Msg {
	public long roleKey;
	public long herokey;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Select_RoleHero_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// Both values are longs, so swapping these two reads would exchange them silently with no
		// misalignment to reveal it.
		roleKey = reader.readLong();
		herokey = reader.readLong();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		// Writes roleKey before herokey, matching Read.
		writer.writeLong(roleKey);
		writer.writeLong(herokey);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// A single int rankType, then the trailer.
/// </summary>
public class CG_Self_Rank_Msg {
	public int rankType;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_Self_Rank_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// The int rankType is read first.
		rankType = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		writer.writeInt(rankType);
		
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
/// <summary>
/// Two ints, clubId then giftId, then the trailer.
/// </summary>
public class CG_SendClubGift_Msg {
	public int clubId;
	public int giftId;
	
	public short optionalSize;
	public byte[] optionalData = null;
	
	public CG_SendClubGift_Msg() {	
		
	}	
	public void Read(MsgReader reader){
		// clubId is read before giftId. Both are ints, so their order must match the peer exactly.
		clubId = reader.readInt();
		giftId = reader.readInt();
		
		optionalSize = reader.readShort();
		if(optionalSize > 0){
			optionalData = reader.readBytes(optionalSize);
		}
		
	}
	public void Write(MsgWriter writer){
		
		// Writes the two ints in Read's order before the trailer.
		writer.writeInt(clubId);
		writer.writeInt(giftId);
		
		// Gives the same trailer result as every Write here: a length and bytes only when
		// optionalSize equals the array length.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
			writer.writeShort(0);
		}else{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
		
	}
}
