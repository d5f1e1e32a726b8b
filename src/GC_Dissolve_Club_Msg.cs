    //解散帮会
    public class GC_Dissolve_Club_Msg
    {
        public int feedback;
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// Reads feedback and the optional tail. Bytes are consumed only for a positive length.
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
            // A zero length is written for an unset, null or mismatched tail, which keeps Read on
            // the receiving end from expecting bytes.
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
