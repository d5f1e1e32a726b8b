    //进入指定Club
    public class GC_Enter_Club_Msg
    {
        public int feedback;
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// A single-int reply followed by the optional tail, which is read as a short length and
        /// then the bytes when the length is positive.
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
            // A tail that cannot be written as described, such as size 2 with a null array, goes
            // out as just 0.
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
