/*
 * Keeps the lucky value template rows in a typed array behind a static instance, exposed untyped
 * through GetArray. CreateIndex leaves the data unindexed.
 */
using UnityEngine;
using System.Collections;using System.Collections.Generic;


public class luckyValueTemplateVODataCenter : ITemplateVODataCenter
{
    public luckyValueTemplateVODataCenter()
    {
        // Outside release builds, a table that is already set but empty throws at construction.
        if (ApplicationConfig.Relase == false && this.array != null)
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
	/// <summary>
	/// Gives back the same typed array as object[] through array covariance, and null while unset.
	/// </summary>
	public object[] GetArray(){
		return this.array;
	}
}
