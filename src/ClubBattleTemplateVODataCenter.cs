/*
 * Keeps the club-battle castle template rows that the static-data loader places in the array
 * through CreateArray, and indexes them by castleID in a static dictionary when Init runs.
 * GetTemplateVO looks up a row, and rebuilds the index when Clear has removed it.
 */
using FengBao_StaticData;

public class ClubBattleTemplateVODataCenter : StaticDataCenterBase {

	public ClubBattleTemplateVO[] array;
	#region Instance

	public static    ClubBattleTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  ClubBattleTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new ClubBattleTemplateVO[arrayNum];
		return array;
	}
	#endregion
	
	#region Init
	public override void Clear()
	{
		if (dict!=null)
		{
			dict.Clear();
			dict=null;
		}
	}

	public override void Init()
	{
		instance=this;
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, ClubBattleTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             ClubBattleTemplateVO obj=array[i];
			// When a castleID repeats, the duplicate is logged and skipped, so the first row with
			// that ID is the one kept.
			if (dict.ContainsKey(obj.castleID))
			{
               	UnityEngine.Debug.LogError("ClubBattleTemplateVO 出现重复的ID " + obj.castleID);
			}
			else
			{
               	dict.Add(obj.castleID, obj);
			}

		}
	}

	public static ClubBattleTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			// Rebuilds the index through the instance set by the last Init, so Init must have run
			// at least once before the first lookup.
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must set to false, a missing ID returns null without logging anything.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in ClubBattleTemplateVO");
		}
		return null;
	}
	#endregion

}
