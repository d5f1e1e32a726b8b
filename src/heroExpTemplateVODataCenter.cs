/*
 * Keeps the hero experience template rows in a typed array reached through the static instance and
 * exposed untyped by GetArray. CreateIndex adds no lookup structure.
 */
using UnityEngine;
using System.Collections;using System.Collections.Generic;


public class heroExpTemplateVODataCenter : ITemplateVODataCenter
{
    public heroExpTemplateVODataCenter()
    {
        // Outside release builds, a table that is already set but empty throws at construction.
        if (ApplicationConfig.Relase == false && this.array != null)
        {
            if (this.array == null)
            {
                throw new System.Exception("heroExpTemplateVO.xml data load failed!!");
            }
            else if (this.array.Length == 0)
            {
                throw new System.Exception("heroExpTemplateVO.xml data load failed!!");
            }
        }
    }

    public static heroExpTemplateVODataCenter instance;

    public heroExpTemplateVO[] array;

    public void CreateIndex()
    {

	}
	/// <summary>
	/// Hands back the typed array itself as object[], with no copy, and null while unset.
	/// </summary>
	public object[] GetArray(){
		return this.array;
	}
}
