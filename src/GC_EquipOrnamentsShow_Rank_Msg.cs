/*
 * Carries a ranking reply: an int, a rankType, a count-prefixed list of rank entries each handled
 * by its own Read or Write, and an optional byte tail. Read and Write walk these in the same
 * order.
 */
using System.Collections.Generic;

    //装备翅膀排行Bean
    public class GC_EquipOrnamentsShow_Rank_Msg
    {
        public int feedback;
        public int rankType;
        public List<EquipOrnamentsRankInfo> rankInfoList = new List<EquipOrnamentsRankInfo>();
        public short optionalSize;
        public byte[] optionalData;

        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            rankType = reader.readInt();
		{
			// Entries are appended to whatever the list already holds, and a count of 0 or less
			// adds none.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				EquipOrnamentsRankInfo child = new EquipOrnamentsRankInfo();
				child.Read(reader);
				rankInfoList.Add(child);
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
            writer.writeInt(rankType);
		{
			// The prefix is taken from the list's Count at write time, so it always matches the
			// entries written after it.
			int size = (int)rankInfoList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				rankInfoList[i].Write(writer);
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
