/*
 * Carries two lists of equipment records after a leading int. Read takes the finished list and
 * then the current list, each with its own int count and a Read per entry, then the optional byte
 * tail. Write emits them in that same order.
 */
using System.Collections.Generic;

    //已完成装备简易数据Bean
    public class GC_Equip_SuccinctInfo_Msg
    {
        public int feedback;
        public List<EquipFinishSuccinct> equipFinishSuccinctList = new List<EquipFinishSuccinct>();
        public List<EquipCurSuccinct> equipCurSuccinctList = new List<EquipCurSuccinct>();
        public short optionalSize;
        public byte[] optionalData;

        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				EquipFinishSuccinct child = new EquipFinishSuccinct();
				child.Read(reader);
				equipFinishSuccinctList.Add(child);
			}
		}
		{
			// A second, separate count starts here. The finished list must be fully consumed
			// first, or this count would be read from the middle of an entry.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				EquipCurSuccinct child = new EquipCurSuccinct();
				child.Read(reader);
				equipCurSuccinctList.Add(child);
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
		{
			int size = (int)equipFinishSuccinctList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				equipFinishSuccinctList[i].Write(writer);
			}
		}
		{
			// Each list writes its own count, so either one may be empty and is then sent as a 0
			// prefix.
			int size = (int)equipCurSuccinctList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				equipCurSuccinctList[i].Write(writer);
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
