/*
 * Each DataCenterBase instance registers itself with DataCenterMgr when constructed, skipping
 * duplicates, and RemoveAllDynamicData calls every registered center's RemoveAllDatas override.
 */
using System.Collections.Generic;

public class DataCenterMgr
{
	private static List<DataCenterBase> dbCenterList = new List<DataCenterBase>();

	public static void Register(DataCenterBase dbBase)
	{
		if (!dbCenterList.Contains(dbBase))
		{
			dbCenterList.Add(dbBase);
		}
	}
	public static void RemoveAllDynamicData()
	{
		foreach (DataCenterBase center in dbCenterList)
		{
			center.RemoveAllDatas();
		}
	}
}
public class DataCenterBase
{
	public DataCenterBase()
	{
		DataCenterMgr.Register(this);
	}
	public virtual void RemoveAllDatas()
	{

	}
}
