/// <summary>
/// Serves PvpShowTemplateVO rows keyed by showID. Init copies array into a static dictionary, and
/// GetTemplateVO builds it first when Clear or no load has left it null.
/// </summary>
public class PvpShowTemplateVODataCenter : StaticDataCenterBase {

	public PvpShowTemplateVO[] array;
	#region Instance

	public static    PvpShowTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  PvpShowTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new PvpShowTemplateVO[arrayNum];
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
		// The old dictionary is emptied rather than replaced when one already exists.
		if (dict==null)
		{
			dict=new System.Collections.Generic.Dictionary<int, PvpShowTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             PvpShowTemplateVO obj=array[i];
			// Repeated showID values keep the first row and log the later ones.
			if (dict.ContainsKey(obj.showID))
			{
               	UnityEngine.Debug.LogError("PvpShowTemplateVO 出现重复的ID " + obj.showID);
			}
			else
			{
               	dict.Add(obj.showID, obj);
			}

		}
	}

	public static PvpShowTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must false, a missing showID gives null without a log.
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in PvpShowTemplateVO");
		}
		return null;
	}
	#endregion

}
