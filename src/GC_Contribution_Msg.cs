    //捐献返回Bean
    public class GC_Contribution_Msg
    {
        public int feedback;
        public int contributeId;//捐献成功返回捐献id
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// Reads feedback, then contributeId, then a short length whose bytes follow only when it
        /// is positive.
        /// </summary>
        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            contributeId = reader.readInt();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(contributeId);
            // A negative optionalSize can never equal an array length, so it also ends up as a
            // written 0 with no bytes. A matching tail goes out as length and bytes.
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
