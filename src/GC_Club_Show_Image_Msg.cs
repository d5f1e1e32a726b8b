/*
 * Holds a reply made of an int and a list of role entries, read from and written to the message
 * stream in one order: the int, the entry count, each entry through its own Read or Write, then a
 * length-prefixed optional tail.
 */
using System.Collections.Generic;

    //骰子掷色子福利数据Bean
    public class GC_Club_Show_Image_Msg
    {
        public int feedback;
        public List<ClubDiceRoleBean> clubDiceRoleList = new List<ClubDiceRoleBean>();
        public short optionalSize;
        public byte[] optionalData;

        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
		{
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				ClubDiceRoleBean child = new ClubDiceRoleBean();
				child.Read(reader);
				clubDiceRoleList.Add(child);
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
			// The count written comes from the list itself, so the prefix always matches the
			// number of entries that follow it.
			int size = (int)clubDiceRoleList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				clubDiceRoleList[i].Write(writer);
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
