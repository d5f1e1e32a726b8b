/*
 * Carries a task list reply. Read takes two ints, a string, a count-prefixed list of task entries
 * that each parse themselves with their own Read, then an optional byte tail. Write produces the
 * same sequence from the fields.
 */
using System.Collections.Generic;

    //任务列表信息Bean
    public class GC_DailyTask_List_Msg
    {
        public int feedback;
        public int integral;
        public string boxids;//0,20,40,60,80,100
        public List<TaskDailyData> taskDailys_DatasList = new List<TaskDailyData>();
        public short optionalSize;
        public byte[] optionalData;

        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            integral = reader.readInt();
            boxids = reader.readUTF();
		{
			// The count sets how many entries follow. Entries are added to the existing list, so a
			// repeated Read on one instance grows the list rather than replacing it.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				TaskDailyData child = new TaskDailyData();
				child.Read(reader);
				taskDailys_DatasList.Add(child);
			}
		}
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(integral);
            writer.writeUTF(boxids);
		{
			int size = (int)taskDailys_DatasList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				taskDailys_DatasList[i].Write(writer);
			}
		}
            if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
            {
    		    writer.writeShort(0);
    	    }
    	    else
    	    {
    	        writer.writeShort(optionalSize);
                writer.writeBytes(optionalData);
            }
        }
    }
