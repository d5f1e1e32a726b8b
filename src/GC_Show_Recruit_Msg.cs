/*
 * Carries one message between a MsgReader and a MsgWriter as public fields: four ints, a
 * count-prefixed list of RecruitInfo entries, then a short length followed by that many optional
 * bytes. Each RecruitInfo reads and writes itself. Write emits the fields in the same order Read
 * consumes them, so any new field has to be added at the same position in both methods.
 */
using System.Collections.Generic;

public class GC_Show_Recruit_Msg
{
	public int feedback = 0;
	public int pubGeneralCount = 0;
	public int pubMiddleCount = 0;
	public int pubSpecialCount = 0;
	public List<RecruitInfo> recruitList = new List<RecruitInfo>();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		pubGeneralCount = reader.readInt();
		pubMiddleCount = reader.readInt();
		pubSpecialCount = reader.readInt();
		// A zero or negative count adds nothing. Entries are appended without clearing the list,
		// so a second Read on the same instance keeps the earlier entries.
		int listLen = reader.readInt();
		for (int i = 0; i < listLen; i++) {
			RecruitInfo _tmpRecruitList = new RecruitInfo();
			_tmpRecruitList.Read(reader);
			recruitList.Add(_tmpRecruitList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(pubGeneralCount);
		writer.writeInt(pubMiddleCount);
		writer.writeInt(pubSpecialCount);
		int recruitListLen = recruitList.Count;
		writer.writeInt(recruitListLen);
		for (int i = 0; i < recruitListLen; i++) {
			recruitList[i].Write(writer);
		}
		// The bytes go out only when optionalData holds exactly optionalSize bytes. For example,
		// size 3 with a 4-byte array writes a 0 length and no bytes.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
