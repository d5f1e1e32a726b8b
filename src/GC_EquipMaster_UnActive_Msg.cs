    //装备大师反激活及其下级装备大师反激活Bean
    public class GC_EquipMaster_UnActive_Msg
    {
        public int feedback;
        public int equipMasterType;
        public int equipMasterId;
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// Reads three ints in the order feedback, equipMasterType, equipMasterId, then a short
        /// length with bytes when it is positive. This is the same layout as the activate reply.
        /// </summary>
        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            equipMasterType = reader.readInt();
            equipMasterId = reader.readInt();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(equipMasterType);
            writer.writeInt(equipMasterId);
            // Writes 0 and no bytes unless optionalData is present with exactly optionalSize
            // bytes. For example, size 8 with an 8-byte array writes 8 and then the bytes.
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
