/*
 * Carries a reply with several scalar values and a list of per-role entries. Read takes feedback,
 * isOpen and feeRoleNum as ints, feeLvOverTime as a long, and feeCode as a string, then the
 * count-prefixed list and the optional byte tail. Write emits the same order.
 */
using System.Collections.Generic;

    //基金等级信息Bean
    public class GC_FeeLv_Info_Msg
    {
        public int feedback;
        public int isOpen;//0-是否开启基金等级功能 ?>
        /// <summary>
        /// On the stream this list comes after feeCode, not where it is declared; the wire order is
        /// set only by Read and Write.
        /// </summary>
        public List<RoleFeeLvBean> roleFeeLvList = new List<RoleFeeLvBean>();
        public int feeRoleNum;//0-全服基金人数 ?>
        public long feeLvOverTime;//1-上一次基金过期时间 ?>
        public string feeCode;//1-基金计费点 ?>
        public short optionalSize;
        public byte[] optionalData;

        public void Read(MsgReader reader)
        {
            feedback = reader.readInt();
            isOpen = reader.readInt();
            feeRoleNum = reader.readInt();
            feeLvOverTime = reader.readLong();
            feeCode = reader.readUTF();
		{
			// Entries are appended without clearing the list, so a repeated Read adds to the
			// earlier ones.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				RoleFeeLvBean child = new RoleFeeLvBean();
				child.Read(reader);
				roleFeeLvList.Add(child);
			}
		}
    	    optionalSize = reader.readShort();
    	    if (optionalSize > 0)
    	    {
                optionalData = reader.readBytes(optionalSize);
            }
        }

        public void Write(MsgWriter writer)
        {
            writer.writeInt(feedback);
            writer.writeInt(isOpen);
            writer.writeInt(feeRoleNum);
            writer.writeLong(feeLvOverTime);
            writer.writeUTF(feeCode);
		{
			int size = (int)roleFeeLvList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				roleFeeLvList[i].Write(writer);
			}
		}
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
