    //任务初始信息Bean
    public class GC_DailyTask_Info_Msg
    {
        public int feedback;
        public int taskId;//1-单个任务Id ?> ?>
        public int count;//1-任务数量 ?>
        public int isgain;//1-奖励状态 ?>
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// Reads four ints in the order feedback, taskId, count, isgain, then the tail. This order
        /// is fixed by the stream and must match Write.
        /// </summary>
        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            taskId = reader.readInt();
            count = reader.readInt();
            isgain = reader.readInt();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(taskId);
            writer.writeInt(count);
            writer.writeInt(isgain);
            // With optionalSize 0, a null array or a length mismatch, only a 0 short is written. A
            // 6-byte array with size 6 writes 6 and then the six bytes.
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
