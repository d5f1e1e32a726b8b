/*
 * Groups bubble texts by BubbleGroupID; each row holds a text type ID and a text ID as strings.
 */
using System;
using System.Runtime.CompilerServices;

namespace FengBao_StaticData
{
    [Serializable]
    public class BubbleTemplateVO
    {
        public int ID;
        public int BubbleGroupID;
        public string textTypeID;
        public string textID;

        public BubbleTemplateVO()
        {
        }
    }
}
