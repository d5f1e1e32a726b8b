/*
 * Serializes a feedback int, a count-prefixed list of SignInInfo entries that each read and write
 * themselves, and a trailing optional byte block whose short length comes first. Read and Write
 * use the same field order.
 */
using System.Collections.Generic;

public class GC_Show_SignIn_Msg
{
	public int feedback = 0;
	public List<SignInInfo> signInList = new List<SignInInfo>();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		int listLen = reader.readInt();
		for (int i = 0; i < listLen; i++) {
			SignInInfo _tmpSignInList = new SignInInfo();
			_tmpSignInList.Read(reader);
			signInList.Add(_tmpSignInList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		int signInListLen = signInList.Count;
		writer.writeInt(signInListLen);
		for (int i = 0; i < signInListLen; i++) {
			signInList[i].Write(writer);
		}
		// A negative optionalSize can never match an array length, so it also writes 0.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
