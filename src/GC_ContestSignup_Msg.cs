    //报名是否成功Bean
    public class GC_ContestSignup_Msg
    {
        public int feedback;
        public int teamNum;//1-战队编号 ?>
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// teamNum is read right after feedback and before the optional tail, matching the order
        /// Write uses.
        /// </summary>
        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            teamNum = reader.readInt();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(teamNum);
            // Length and bytes are written together only when optionalSize equals the array
            // length. For example, size 2 with a 5-byte array writes only 0 and drops the bytes.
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
