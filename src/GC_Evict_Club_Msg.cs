    //踢出Club会员
    public class GC_Evict_Club_Msg
    {
        public int feedback;
        public long uid;//9001-1-踢出Club会员UID、玩家ID(普通类型) ?>
        public short optionalSize;
        public byte[] optionalData;

        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            // uid is read with readLong, unlike the surrounding int and short fields, so Write
            // must use writeLong in the same slot.
            uid = reader.readLong();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeLong(uid);
            // A zero length is written for an unset, null or mismatched tail. A matching tail goes
            // out as length and bytes.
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
