// Stand-in for the game's servers: the club dice (ClubDiceCGMessage). A roll throws the dice (each shows the hero at
// one in three), a change throws again those that do not (free changes first, then at ClubDodHeroChangeTemplateVO's
// price), settling gives the ClubDodHeroTemplateVO row's rewards for the count and adds it to the club's score; the
// club's best player, the clubs' ranking and the members' counts come from what was settled.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    /// <summary>
    /// Each role's dice round lives in its RoleState. A roll is taken only while DiceStatus is 0
    /// and DiceTimes is above 0, and it sets DiceStatus to 1. Changes and settling are taken only
    /// while DiceStatus is 1, and settling sets it back to 0 after adding the count to the role's
    /// total and the club's. Every handler that needs the role first lets Mine read the club id and
    /// role key from the request, so any later field, such as a change's free flag, is read after
    /// those two. Rolls and changes share Dice() and Throw(). Dice() counts the dice from the
    /// number of rows in the hero table. Throw() turns each die into a hero when Random.Next(3)
    /// gives 0. Enter fills the day's rolls and free changes only while DiceTimes is still
    /// negative. Settling sends the club's best only when the new count beats every member's best
    /// so far.
    /// </summary>
    public class ClubDiceArea : Area
    {
        public const int NoTimes = -5201, NothingThrown = -5202, NotSettled = -5203, AllHeroes = -5204, NoFreeChange = -5205;
        static readonly Random random = new Random();

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Club_Start_Dice, call =>
            {
                RoleState role = Mine(call);
                if (role == null) return;
                if (role.DiceStatus == 1) { Goods.Refuse(call, NotSettled); return; }
                if (role.DiceTimes <= 0) { Goods.Refuse(call, NoTimes); return; }
                role.DiceTimes--;
                role.DiceStatus = 1;
                role.DiceImages = Throw(Dice());
                call.Reply(NetMessageType.GC_Club_Start_Dice, new GC_Club_Start_Dice_Msg { feedback = 1000, gameStatus = 1, gameTimes = role.DiceTimes, imageCount = role.DiceImages }.Write);
            });
            server.On(NetMessageType.CG_Club_Change_Dice, call =>
            {
                RoleState role = Mine(call);
                bool free = role != null && call.Reader.readInt() == 1;
                if (role == null) return;
                if (role.DiceStatus != 1) { Goods.Refuse(call, NothingThrown); return; }
                if (role.DiceImages >= Dice()) { Goods.Refuse(call, AllHeroes); return; }
                if (free)
                {
                    if (role.DiceChanges <= 0) { Goods.Refuse(call, NoFreeChange); return; }
                    role.DiceChanges--;
                }
                else
                {
                    List<Dictionary<string, string>> prices = Tables.Rows("ClubDodHeroChangeTemplateVODataCenter");
                    Dictionary<string, string> price = prices.Find(r => Goods.Int(r, "num") == role.DicePaidChanges + 1) ?? prices.OrderBy(r => Goods.Int(r, "num")).Last();
                    if (!Goods.Pay(call, (int)EItemType.Diamond, 0, Goods.Int(price, "cost"))) { Goods.Refuse(call, ClubArea.NoDiamond); return; }
                    role.DicePaidChanges++;
                }
                role.DiceImages += Throw(Dice() - role.DiceImages);
                call.Reply(NetMessageType.GC_Club_Change_Dice, new GC_Club_Change_Dice_Msg
                {
                    feedback = 1000, changeShakeTimes = role.DiceChanges, payChangeShakeTimes = role.DicePaidChanges, imageCount = role.DiceImages
                }.Write);
            });
            server.On(NetMessageType.CG_Club_Accounts_Dice, call =>
            {
                RoleState role = Mine(call);
                if (role == null) return;
                if (role.DiceStatus != 1) { Goods.Refuse(call, NothingThrown); return; }
                Dictionary<string, string> row = Goods.Row("ClubDodHeroTemplateVODataCenter", "numid", role.DiceImages + 1);
                role.DiceStatus = 0;
                role.DiceSettledImages += role.DiceImages;
                role.Club.DiceImages += role.DiceImages;
                bool best = role.DiceImages > role.Club.Members.Max(m => m.DiceBest);
                role.DiceBest = Math.Max(role.DiceBest, role.DiceImages);
                Club.Give(call, Club.Rewards(row, 3), true);
                call.Reply(NetMessageType.GC_Club_Accounts_Dice, new GC_Club_Accounts_Dice_Msg { feedback = 1000, gameStatus = 0, imageCount = role.DiceImages }.Write);
                if (best) Best(call);
            });
            server.On(NetMessageType.CG_Club_Dice_Rank, call =>
            {
                GC_Club_Dice_Rank_Msg rank = new GC_Club_Dice_Rank_Msg { feedback = 1000 };
                int n = 0;
                foreach (Club club in ClubWorld.Of(server).Clubs.Where(c => c.DiceImages > 0).OrderByDescending(c => c.DiceImages).ThenBy(c => c.Id))
                    rank.clubDiceRankList.Add(new ClubDiceRankBean { rank = ++n, clubId = club.Id, clubName = club.Name, clubLevel = club.Lv, clubImageCount = club.DiceImages });
                call.Reply(NetMessageType.GC_Club_Dice_Rank, rank.Write);
            });
            server.On(NetMessageType.CG_Club_Show_Image, call =>
            {
                Club club = ClubWorld.Of(server).Find(call.Reader.readInt());
                if (club == null) { Goods.Refuse(call, ClubArea.NoSuchClub); return; }
                GC_Club_Show_Image_Msg images = new GC_Club_Show_Image_Msg { feedback = 1000 };
                foreach (RoleState m in club.Members.Where(m => m.DiceSettledImages > 0).OrderByDescending(m => m.DiceSettledImages))
                    images.clubDiceRoleList.Add(new ClubDiceRoleBean { roleKey = m.Key, roleName = m.Name, roleLevel = m.Lv, roleVip = m.VipLv, image = m.Image, roleImageCount = m.DiceSettledImages });
                call.Reply(NetMessageType.GC_Club_Show_Image, images.Write);
            });
        }

        // On entering the club: the role's dice (today's rolls and free changes, from constantTemplateVO, on its first
        // entry) and the club's best player.
        public static void Enter(Call call)
        {
            RoleState role = call.Role;
            if (role.DiceTimes < 0)
            {
                role.DiceTimes = Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "godherogametime");
                role.DiceChanges = Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "godherochangetime");
            }
            call.Reply(NetMessageType.GC_Club_Enter_Dice, new GC_Club_Enter_Dice_Msg
            {
                feedback = 1000, gameStatus = role.DiceStatus, gameTimes = role.DiceTimes, changeShakeTimes = role.DiceChanges, payChangeShakeTimes = role.DicePaidChanges,
                imageCount = role.DiceImages
            }.Write);
            if (role.Club.Members.Any(m => m.DiceBest >= 0)) Best(call);
        }

        static void Best(Call call)
        {
            RoleState best = call.Role.Club.Members.OrderByDescending(m => m.DiceBest).First();
            call.Reply(NetMessageType.GC_Club_Dice_Best, new GC_Club_Dice_Best_Msg { feedback = 1000, roleName = best.Name, imageCount = best.DiceBest }.Write);
        }

        // The role, if the request's club (and role key) is its own; else refused.
        static RoleState Mine(Call call)
        {
            int clubId = call.Reader.readInt();
            long uid = call.Reader.readLong();
            RoleState role = call.Role;
            if (role.Club == null || role.ClubId != clubId || role.Key != uid) { Goods.Refuse(call, ClubArea.NotInClub); return null; }
            return role;
        }

        // The dice on the table: one per ClubDodHeroTemplateVO row past the first (the rows are the counts 0 to all).
        static int Dice() => Tables.Rows("ClubDodHeroTemplateVODataCenter").Count - 1;

        static int Throw(int dice)
        {
            int heroes = 0;
            for (int i = 0; i < dice; i++) if (random.Next(3) == 0) heroes++;
            return heroes;
        }
    }
}
