using UnityEngine;
using System.Collections;using System.Collections.Generic;


public class strengthResumeTemplateVODataCenter : ITemplateVODataCenter
{
    public strengthResumeTemplateVODataCenter()
    {
        // Outside release builds, a missing or empty table throws straight away.
        if (ApplicationConfig.Relase == false)
        {
            if (this.array == null)
            {
                throw new System.Exception("strengthResumeTemplateVO.xml data load failed!!");
            }
            else if (this.array.Length == 0)
            {
                throw new System.Exception("strengthResumeTemplateVO.xml data load failed!!");
            }
        }
    }

    public static strengthResumeTemplateVODataCenter instance;

    public strengthResumeTemplateVO[] array;

    public void CreateIndex()
    {

	}
	public object[] GetArray(){
		return this.array;
	}
}
