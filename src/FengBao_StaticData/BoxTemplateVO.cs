/*
 * One entry of a box keyed by boxID, naming an item by type and itemId, with item and odds values.
 */
using System;
using System.Runtime.CompilerServices;

namespace FengBao_StaticData
{
    [Serializable]
    public class BoxTemplateVO
    {
        public int ID;
        public int boxID;
        public int itemType;
        public int itemId;
        public int item;
        public int odds;

        public BoxTemplateVO()
        {
        }
    }
}
