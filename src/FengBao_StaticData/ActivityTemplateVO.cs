/*
 * Holds one activity entry as public fields, mixing numeric IDs and types with strings such as
 * jumpStr and redPoint that are kept as raw text.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class ActivityTemplateVO
    {
        public int ID;
        public int functionId;
        public int pictureId;
        public string name;
        public string jumpStr;
        public string nameId;
        public string redPoint;
        public int functionType;
        public int activityType;

        public ActivityTemplateVO()
        {
        }
    }
}
