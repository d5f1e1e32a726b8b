using UnityEngine;
using System.Collections;using System.Collections.Generic;


[System.Serializable]
public class luckyValueTemplateVO
{
    /// <summary>
    /// Row of luckyValueTemplateVO.xml. luckyValuelow and luckyValueup hold a range, and the field
    /// names must match the columns.
    /// </summary>
    public int ID;
    public int treasureType;
    public int luckyValue;
    public int critRate;
    public int criticalStrike;
    public int theChosen;
    public int isFirst;
    public int luckyValuelow;
    public int luckyValueup;
    public string describe;
}

public class luckyValueTemplateVODataCenter : ITemplateVODataCenter
{
    public luckyValueTemplateVODataCenter()
    {
        // Outside release builds, a null or empty table throws at construction.
        if (ApplicationConfig.Relase == false)
        {
            if (this.array == null)
            {
                throw new System.Exception("luckyValueTemplateVO.xml data load failed!!");
            }
            else if (this.array.Length == 0)
            {
                throw new System.Exception("luckyValueTemplateVO.xml data load failed!!");
            }
        }
    }

    public static luckyValueTemplateVODataCenter instance;

    public luckyValueTemplateVO[] array;

    public void CreateIndex()
    {

	}
	public object[] GetArray(){
		return this.array;
	}
}
