/*
 * Holds the lucky props template rows as a typed array reached through the static instance.
 * GetArray exposes them to interface callers, and CreateIndex builds no index.
 */
using UnityEngine;
using System.Collections;using System.Collections.Generic;


public class luckyPropsTemplateVODataCenter : ITemplateVODataCenter
{
    public luckyPropsTemplateVODataCenter()
    {
        // The empty-table check only runs outside release builds, on a table that is already set.
        if (ApplicationConfig.Relase == false && this.array != null)
        {
            if (this.array == null)
            {
                throw new System.Exception("luckyPropsTemplateVO.xml data load failed!!");
            }
            else if (this.array.Length == 0)
            {
                throw new System.Exception("luckyPropsTemplateVO.xml data load failed!!");
            }
        }
    }

    public static luckyPropsTemplateVODataCenter instance;

    public luckyPropsTemplateVO[] array;

    public void CreateIndex()
    {

	}
	/// <summary>
	/// Returns the stored array by reference as object[], so callers see the same rows without a
	/// copy.
	/// </summary>
	public object[] GetArray(){
		return this.array;
	}
}
