    //任务积分信息Bean
    public class GC_DailyTask_Integration_Msg
    {
        public int feedback;
        public int integral;
        public string boxids;//0,20,40,60,80,100
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// boxids is read as a string with readUTF after the two ints, so it sits between integral
        /// and the tail length.
        /// </summary>
        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            integral = reader.readInt();
            boxids = reader.readUTF();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(integral);
            // The string goes out in the same slot Read takes it from, between integral and the
            // tail.
            writer.writeUTF(boxids);
            // The tail is a zero length unless the array exists and its length equals
            // optionalSize.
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
