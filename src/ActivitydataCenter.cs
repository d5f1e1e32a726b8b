/*
 * Holds static activity state: the current star gift bag message and the advertisement figure list
 * in server order. GetTextIdByOrder filters that list, keeping only entries whose picId has a
 * texture template.
 */
using System.Collections.Generic;

public class ActivitydataCenter
{
	public static GC_GET_STARGIFTBAG_DATA_Msg currentStarPacketData;	
	
	public static List<AdvFigureBean> CurremtAdvFigureList = new List<AdvFigureBean>();


	//按服务器顺序获取textid

	public static List<AdvFigureBean> GetTextIdByOrder()
	{
		List<AdvFigureBean> TextId=new List<AdvFigureBean>();
		if (CurremtAdvFigureList!=null)
		{
			for (int i = 0; i < CurremtAdvFigureList.Count; i++) {

				TextureData texture=TextureDataDataCenter.GetTemplateVO((int)CurremtAdvFigureList[i].picId, true);
				if(texture!=null)
				{
					TextId.Add(CurremtAdvFigureList[i]);
				}
			}
		}

		return TextId;
	}
	

}
