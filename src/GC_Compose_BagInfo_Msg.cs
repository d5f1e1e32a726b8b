    //旗帜精炼仅背包物品Bean
    public class GC_Compose_BagInfo_Msg
    {
        public int feedback;
        public int itemId;
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// Reads feedback and itemId as ints, then the optional tail: a short length, followed by
        /// bytes only when that length is above zero.
        /// </summary>
        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            itemId = reader.readInt();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(itemId);
            // The tail is written only when optionalSize matches optionalData.Length exactly. With
            // size 4 and a 4-byte array both go out; otherwise a lone 0 is written.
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
