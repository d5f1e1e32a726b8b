/*
 * Links a useStar value to one attribute type and its amount under a row ID.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class AttributeBonusTemplateVO
    {
        public int ID;
        public int useStar;
        public int attributeType;
        public int attribute;

        public AttributeBonusTemplateVO()
        {
        }
    }
}
