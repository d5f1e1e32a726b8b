    //创建Club
    public class GC_Create_Club_Msg
    {
        public int feedback;
        public int clubId;//创建成功必需参数
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// clubId is read as the second int, after feedback and before the tail.
        /// </summary>
        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            clubId = reader.readInt();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(clubId);
            // Only a tail whose array length equals optionalSize is written. Otherwise a single 0
            // short stands in for it; for example, size 3 with a null array writes 0.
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
