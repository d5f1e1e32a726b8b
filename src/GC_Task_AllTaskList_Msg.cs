/*
 * Moves a feedback int, a count-prefixed list of TaskInfoData entries that serialize themselves,
 * and an optional byte block between MsgReader and MsgWriter. Write mirrors Read's field order.
 */
using System.Collections.Generic;

public class GC_Task_AllTaskList_Msg
{
	public int feedback = 0;
	public List<TaskInfoData> taskInfos_DatasList = new List<TaskInfoData>();
	public short optionalSize = 0;
	public byte[] optionalData = null;

	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		// A count of zero or less adds nothing. Entries are appended, so entries from an earlier
		// Read on the same instance remain in taskInfos_DatasList.
		int listLen = reader.readInt();
		for (int i = 0; i < listLen; i++) {
			TaskInfoData _tmpTaskInfos_DatasList = new TaskInfoData();
			_tmpTaskInfos_DatasList.Read(reader);
			taskInfos_DatasList.Add(_tmpTaskInfos_DatasList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		int taskInfos_DatasListLen = taskInfos_DatasList.Count;
		writer.writeInt(taskInfos_DatasListLen);
		for (int i = 0; i < taskInfos_DatasListLen; i++) {
			taskInfos_DatasList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
