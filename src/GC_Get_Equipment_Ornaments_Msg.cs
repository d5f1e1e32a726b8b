/*
 * Serializes one int, a long herokey, a count-prefixed list of HeroEquipInfo and an optional byte
 * block. The long sits between feedback and the list count, so Read and Write must both handle it
 * at that point for the count to be found.
 */
using System.Collections.Generic;
public class GC_Get_Equipment_Ornaments_Msg
{
    	public  int feedback =0;
	public  long herokey =0;
	public  List<HeroEquipInfo> heroEquipInfoList = new List<HeroEquipInfo>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_Equipment_Ornaments_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		herokey= reader.readLong();
		// Each HeroEquipInfo is created, filled from the stream and appended, so a reused instance
		// keeps its old items.
		int heroEquipInfoListCount = reader.readInt();
		for (int heroEquipInfoListIndex = 0; heroEquipInfoListIndex < heroEquipInfoListCount; heroEquipInfoListIndex++)
		{
			HeroEquipInfo heroEquipInfoListTemp = new HeroEquipInfo();
			heroEquipInfoListTemp.Read(reader);
			heroEquipInfoList.Add(heroEquipInfoListTemp);
		}
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeLong(herokey);
		int heroEquipInfoListCount = heroEquipInfoList.Count;
		writer.writeInt(heroEquipInfoListCount);
		for (int heroEquipInfoListIndex = 0; heroEquipInfoListIndex < heroEquipInfoListCount; heroEquipInfoListIndex++)
		{
			heroEquipInfoList[heroEquipInfoListIndex].Write(writer);
		}
// Mismatched optional data goes out as length 0.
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
