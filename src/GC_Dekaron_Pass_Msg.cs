    //打宝通关Bean
    public class GC_Dekaron_Pass_Msg
    {
        public int feedback;
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// The int comes first, then the tail length. A zero or negative length means no bytes are
        /// read and optionalData keeps its prior value.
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
            // Write keeps the tail self-consistent by sending 0 instead of a length the bytes do
            // not back up.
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
