/*
 * One monster group keyed by groupID, with a random value and six monster slots, each stored as a
 * string rather than an int ID.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class BattleGroupVO
    {
        public int groupID;
        public int random;
        public string monster1;
        public string monster2;
        public string monster3;
        public string monster4;
        public string monster5;
        public string monster6;

        public BattleGroupVO()
        {
        }
    }

}
