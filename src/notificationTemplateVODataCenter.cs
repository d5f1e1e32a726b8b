using UnityEngine;
using System.Collections;using System.Collections.Generic;


[System.Serializable]
public class notificationTemplateVO
{
    /// <summary>
    /// Row of notificationTemplateVO.xml. "Id" is cased differently from other tables and must
    /// match its column.
    /// </summary>
    public int Id;
    public int type;
    public long parameter;
    public int checkinnum;
    public int round;
    public string title;
    public string titleid;
    public string content;
    public string contentid;
}

public class notificationTemplateVODataCenter : ITemplateVODataCenter
{
    public notificationTemplateVODataCenter()
    {
        // Outside release builds, a null or empty table throws at construction.
        if (ApplicationConfig.Relase == false)
        {
            if (this.array == null)
            {
                throw new System.Exception("notificationTemplateVO.xml data load failed!!");
            }
            else if (this.array.Length == 0)
            {
                throw new System.Exception("notificationTemplateVO.xml data load failed!!");
            }
        }
    }

    public static notificationTemplateVODataCenter instance;

    public notificationTemplateVO[] array;

    public void CreateIndex()
    {

	}
	public object[] GetArray(){
		return this.array;
	}
}
