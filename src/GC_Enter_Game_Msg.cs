    //进入游戏返回数据Bean
    public class GC_Enter_Game_Msg
    {
        public int feedback;
        public int newWaveStatus;
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// newWaveStatus is the second int on the stream, after feedback and before the tail
        /// length.
        /// </summary>
        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            newWaveStatus = reader.readInt();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(newWaveStatus);
            // If optionalSize is 0, optionalData is null, or their lengths differ, only a zero
            // short is written. Otherwise the short is written, then the bytes.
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
