    //一键精炼旗帜Bean
    public class GC_Compose_All_Flag_Msg
    {
        public int feedback;
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// Reads one int, then a short length, and only for a positive length reads that many bytes
        /// into optionalData.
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
            // Writes a zero length whenever the tail is empty, missing or the wrong size, so the
            // reader never expects bytes that are absent.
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
