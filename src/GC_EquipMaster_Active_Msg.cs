    //装备大师激活及其下级装备大师激活Bean
    public class GC_EquipMaster_Active_Msg
    {
        public int feedback;
        public int equipMasterType;
        public int equipMasterId;
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// Reads feedback, equipMasterType and equipMasterId as three ints in that order, then the
        /// tail.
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
            // Type goes out before id, matching Read. Swapping them would still parse, but each
            // value would land in the other field.
            writer.writeInt(equipMasterType);
            writer.writeInt(equipMasterId);
            // Length and bytes are written only when the array length equals optionalSize.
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
