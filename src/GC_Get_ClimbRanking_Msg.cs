/*
 * Reads and writes one int, a count-prefixed list of ClimbRole and an optional trailing byte
 * block, with Write emitting fields in exactly the order Read expects them.
 */
using System.Collections.Generic;
public class GC_Get_ClimbRanking_Msg
{
    	public  int feedback =0;
	public  List<ClimbRole> roleAttList = new List<ClimbRole>();
	public  short optionalSize =0;
	public  byte[] optionalData =null;
	
	
	public GC_Get_ClimbRanking_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback= reader.readInt();
		// Read appends each ClimbRole to roleAttList, so decoding into a reused instance would
		// keep earlier entries.
		int roleAttListCount = reader.readInt();
		for (int roleAttListIndex = 0; roleAttListIndex < roleAttListCount; roleAttListIndex++)
		{
			ClimbRole roleAttListTemp = new ClimbRole();
			roleAttListTemp.Read(reader);
			roleAttList.Add(roleAttListTemp);
		}
		optionalSize= reader.readShort();
if (optionalSize >0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int roleAttListCount = roleAttList.Count;
		writer.writeInt(roleAttListCount);
		for (int roleAttListIndex = 0; roleAttListIndex < roleAttListCount; roleAttListIndex++)
		{
			roleAttList[roleAttListIndex].Write(writer);
		}
// A size of 0, a null array or a length mismatch all produce a zero length.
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
