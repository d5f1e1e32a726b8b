/*
 * Holds the gift template rows as a typed array behind a static instance, for code that reads them
 * through the ITemplateVODataCenter interface. CreateIndex builds nothing, so the array is the
 * only structure.
 */
using UnityEngine;
using System.Collections;using System.Collections.Generic;


public class giftTemplateVODataCenter : ITemplateVODataCenter
{
    public giftTemplateVODataCenter()
    {
        // Outside release builds, a gift table that is already set but empty throws at construction.
        if (ApplicationConfig.Relase == false && this.array != null)
        {
            if (this.array == null)
            {
                throw new System.Exception("giftTemplateVO.xml data load failed!!");
            }
            else if (this.array.Length == 0)
            {
                throw new System.Exception("giftTemplateVO.xml data load failed!!");
            }
        }
    }

    public static giftTemplateVODataCenter instance;

    public giftTemplateVO[] array;

    public void CreateIndex()
    {

	}
	/// <summary>
	/// Returns the same array reference as object[] through array covariance, so no copy is made.
	/// </summary>
	public object[] GetArray(){
		return this.array;
	}
}
