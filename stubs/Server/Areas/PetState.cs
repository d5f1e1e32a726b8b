// Stand-in for the game's servers: a role's god beast (its PetTemplateVO row: level and star), the blessing (wish)
// thrown at it since its last rise, which empties cleaningTime after the last throw, and the skins it has unlocked and
// wears.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public int PetId, PetWish, PetDress;
        public long PetLastTime;
        public readonly List<int> PetDresses = new List<int>();

        public Dictionary<string, string> PetRow(int id) => Goods.Row("PetTemplateVODataCenter", "ID", id);

        // The beast comes with its function (EmFunction.Beast): the first row of the main line.
        public void PetNow()
        {
            if (PetId == 0 && OpenFunctions().Contains((int)EmFunction.Beast))
                PetId = Goods.Int(Tables.Rows("PetTemplateVODataCenter").Find(row => Goods.Int(row, "sacredType") == 1), "ID");
            long now = StandIn.Now.ToUnixTimeMilliseconds();
            if (PetWish > 0 && now > PetLastTime + Goods.Int(PetRow(PetDress == 0 ? PetId : PetDress), "cleaningTime")) PetWish = 0;
            foreach (Dictionary<string, string> skin in Tables.Rows("PetTemplateVODataCenter"))
                if (Goods.Int(skin, "sacredType") != 1 && Goods.Int(skin, "unlock") != 1 && !PetDresses.Contains(Goods.Int(skin, "ID"))
                    && PetId > 0 && Goods.Int(PetRow(PetId), "sacredLv") >= Goods.Int(PetRow(Goods.Int(skin, "parameter1")), "sacredLv"))
                    PetDresses.Add(Goods.Int(skin, "ID"));
        }

        // The beast as the other players see it (the arena's list, a role inspected).
        public RolePet Pet()
        {
            PetNow();
            return new RolePet { petId = PetId, dressId = PetDress, battleValue = PetFight() };
        }

        public long PetFight()
        {
            Dictionary<string, string> row = PetRow(PetDress == 0 ? PetId : PetDress);
            return Goods.Int(row, "hp") / 5 + Goods.Int(row, "attack") + Goods.Int(row, "armor") + Goods.Int(row, "magicResistance");
        }
    }
}
