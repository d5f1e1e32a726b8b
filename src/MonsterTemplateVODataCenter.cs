/// <summary>
/// Looks up MonsterTemplateVO rows by monsterID through a static dictionary built from the array
/// that CreateArray allocates. Init makes this object the shared instance and rebuilds the
/// dictionary. Clear drops the dictionary, and the next GetTemplateVO rebuilds it through the
/// instance, so Init must have run once before any lookup.
/// </summary>
public class MonsterTemplateVODataCenter : StaticDataCenterBase {

	public MonsterTemplateVO[] array;
	#region Instance

	public static    MonsterTemplateVODataCenter instance;
	private static  System.Collections.Generic.Dictionary<int ,  MonsterTemplateVO> dict;
	#endregion
	
	#region GetArray
	public override object[] CreateArray(int arrayNum)
	{
		array= new MonsterTemplateVO[arrayNum];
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
			dict=new System.Collections.Generic.Dictionary<int, MonsterTemplateVO>();
		}
		else
		{
			dict.Clear();
		}

		for(int i=0;i<array.Length;i++)
		{
             MonsterTemplateVO obj=array[i];
			// Keyed by monsterID, not an ID field; a repeated monsterID is logged and its later
			// row ignored.
			if (dict.ContainsKey(obj.monsterID))
			{
               	UnityEngine.Debug.LogError("MonsterTemplateVO 出现重复的ID " + obj.monsterID);
			}
			else
			{
               	dict.Add(obj.monsterID, obj);
			}

		}
	}

	public static MonsterTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (dict == null)
		{
			instance.Init();
		}

		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
		{
			UnityEngine.Debug.LogError("Id=" + id + " isn't found in MonsterTemplateVO");
		}
		return null;
	}
	#endregion

}
