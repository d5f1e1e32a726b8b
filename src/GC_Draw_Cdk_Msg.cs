    //领取cdk码物品Bean
    public class GC_Draw_Cdk_Msg
    {
        public int feedback;
        public int cdkCode;//1-cdk码 ?>
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// cdkCode is read as an int right after feedback, and the tail follows it.
        /// </summary>
        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            cdkCode = reader.readInt();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(cdkCode);
            // The tail is sent as length plus bytes only when both agree. Size 5 with a 5-byte
            // array sends both; size 5 with a 3-byte array sends just 0.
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
