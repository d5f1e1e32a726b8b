    //投注结果Bean
    public class GC_Contest_Betting_Msg
    {
        public int feedback;
        public int bettingCount;//1-最新投注数目 ?>
        /// <summary>
        /// Created at declaration, so Read can fill it in place and Write can call into it without
        /// a null check.
        /// </summary>
        public ContestBetting betting = new ContestBetting();
        public short optionalSize;
        public byte[] optionalData;

        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            bettingCount = reader.readInt();
		// The nested record is parsed by its own Read at this point in the stream, between
		// bettingCount and the tail length.
		betting.Read(reader);
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(bettingCount);
		betting.Write(writer);
            // As elsewhere, an empty, null or mismatched tail writes a zero length with no bytes
            // after it.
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
