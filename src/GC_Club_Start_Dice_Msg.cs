    //开始掷色子Bean
    public class GC_Club_Start_Dice_Msg
    {
        public int feedback;
        public int gameStatus;
        public int gameTimes;
        public int imageCount;
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// Reads the four ints in declaration order, then a short length. Tail bytes are read only
        /// when that length is positive, so zero or a negative value leaves optionalData as it was.
        /// </summary>
        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            gameStatus = reader.readInt();
            gameTimes = reader.readInt();
            imageCount = reader.readInt();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(gameStatus);
            writer.writeInt(gameTimes);
            writer.writeInt(imageCount);
            // A zero length and no bytes are written unless optionalSize is nonzero and equals the
            // array length. For example, size 3 with a 2-byte array writes just 0.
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
