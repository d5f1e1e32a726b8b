    //首次登陆Bean
    public class GC_FirstLogin_Msg
    {
        public int feedback;
        public short loginState;//1-登陆状态   ?>:已成功领取礼包     0:不满足领取条件     -1:可领取 ?>
        public short optionalSize;
        public byte[] optionalData;

        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            // loginState is a short, so two shorts sit back to back here: this one and the tail
            // length. Reading them in the other order would swap their values.
            loginState = reader.readShort();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeShort(loginState);
            // The tail goes out as length and bytes only when optionalSize matches
            // optionalData.Length; otherwise it goes out as 0.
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
