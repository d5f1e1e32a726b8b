    //基金过期玩家信息Bean
    public class GC_FeeRmb_Info_Msg
    {
        public int feedback;
        public string feeCode;//1-充值信息串 ?>
        public long uid;//1-玩家UID ?>
        public int headIcon;//1-玩家头像 ?>
        public int lv;//1-玩家等级 ?>
        public int vipLv;//1-玩家VIP等级 ?>
        public string roleName;//1-玩家名称 ?>
        public short optionalSize;
        public byte[] optionalData;

        /// <summary>
        /// Reads feedback, feeCode as a string, uid as a long, headIcon, lv and vipLv as ints,
        /// roleName as a string, then the tail. This mixed sequence has to match Write item for
        /// item.
        /// </summary>
        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            feeCode = reader.readUTF();
            uid = reader.readLong();
            headIcon = reader.readInt();
            lv = reader.readInt();
            vipLv = reader.readInt();
            roleName = reader.readUTF();
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        /// <summary>
        /// Mirrors Read exactly. Moving any one write would make the receiver place values in the
        /// wrong fields.
        /// </summary>
        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeUTF(feeCode);
            writer.writeLong(uid);
            writer.writeInt(headIcon);
            writer.writeInt(lv);
            writer.writeInt(vipLv);
            writer.writeUTF(roleName);
            // The tail is written only when optionalSize equals the array length; otherwise a
            // single 0 is written.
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
