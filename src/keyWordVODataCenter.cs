/*
 * Stores keyWord rows in a typed array behind a static instance, and serves them as object[] for
 * the ITemplateVODataCenter interface. CreateIndex does no work.
 */
using UnityEngine;
using System.Collections;using System.Collections.Generic;


public class keyWordDataCenter : ITemplateVODataCenter
{
    public keyWordDataCenter()
    {
        // Outside release builds, a table that is already set but empty throws at construction.
        if (ApplicationConfig.Relase == false && this.array != null)
        {
            if (this.array == null)
            {
                throw new System.Exception("keyWordVO.xml data load failed!!");
            }
            else if (this.array.Length == 0)
            {
                throw new System.Exception("keyWordVO.xml data load failed!!");
            }
        }
    }

    public static keyWordDataCenter instance;

    public keyWord[] array;

    public void CreateIndex()
    {

	}
	/// <summary>
	/// The returned object[] is the same array reference, so changes through it affect this table.
	/// </summary>
	public object[] GetArray(){
		return this.array;
	}
}
