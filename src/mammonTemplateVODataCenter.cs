using UnityEngine;
using System.Collections;using System.Collections.Generic;


public class mammonTemplateVODataCenter : ITemplateVODataCenter
{
    public mammonTemplateVODataCenter()
    {
        // Outside release builds, a missing or empty table throws at construction.
        if (ApplicationConfig.Relase == false)
        {
            if (this.array == null)
            {
                throw new System.Exception("mammonTemplateVO.xml data load failed!!");
            }
            else if (this.array.Length == 0)
            {
                throw new System.Exception("mammonTemplateVO.xml data load failed!!");
            }
        }
    }

    public static mammonTemplateVODataCenter instance;

    public mammonTemplateVO[] array;

    public void CreateIndex()
    {

	}
	public object[] GetArray(){
		return this.array;
	}
}
