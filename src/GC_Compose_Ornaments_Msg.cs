    //翅膀精炼Bean
    public class GC_Compose_Ornaments_Msg
    {
        public int feedback;
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// Same layout as the other single-int replies: the int, a short length, then bytes only
        /// for a positive length.
        /// </summary>
        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            // Writing 0 with no bytes covers an unset, null or wrongly sized tail. A matching tail
            // is written as its length followed by the bytes.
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
