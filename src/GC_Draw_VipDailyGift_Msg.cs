    //领取Vip每日礼包Bean
    public class GC_Draw_VipDailyGift_Msg
    {
        public int feedback;
        public byte isDraw;//1-  1-成功领取礼包  0-重复领取礼包 ?>
        public short optionalSize;
        public byte[] optionalData;

        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            // isDraw is a single byte read with readByte, so it takes the slot between feedback
            // and the tail length.
            isDraw = reader.readByte();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            // Written with writeByte to mirror readByte. Widening it to an int here would shift
            // every later field for the reader.
            writer.writeByte(isDraw);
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
