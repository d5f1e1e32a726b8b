// Stand-in for the game's servers: the club battle (ClubBattleCGMessage): the castles of the level the club chose
// (ClubBattleTemplateVO rows of that level, ClubLevelTemplateVO's openLevel reached), the heroes members send to help
// in them (a castle at most ClubConstantTemplateVO helpNum; the members the server plays help too), the lineups a helper
// sets there, and the battle's status:
// fighting from the battleTime to the closeTime hour of the day (the server's clock), preparing otherwise. A
// challenge is taken only while fighting and from a helper of the castle; the guards' fight (PvE) is reported as a
// campaign wave's is, and won beats the castle's guards; once they are beaten,
// a challenge of its lord (PvP) costs one of the castle's challenges and is fought as the club boss's fights are,
// against the ArmyBossTemplateVO row of PVPBossID made PVPBossRatio percent as strong, its result a GC_War_End (win 1
// the lord killed, 0 not), which the club battle's result panel reads, then the club's battle as it now stands; the lord's
// hp stays, and the first club to kill a lord of a level is the level's first kill.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class ClubBattleArea : Area
    {
        public const int Prepare = 1, Fighting = 2;
        public const int NotFighting = -5501, NoSuchCastle = -5502, CastleFull = -5503, LevelClosed = -5504, NotHelping = -5505, GuardsStand = -5506;

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Club_Enter_Battle, call =>
            {
                Club club = Mine(call);
                if (club != null) Enter(call, club);
            });
            server.On(NetMessageType.CG_Club_Battle_Status, call =>
            {
                Club club = Mine(call);
                if (club != null) call.Reply(NetMessageType.GC_Club_Battle_Status, new GC_Club_Battle_Status_Msg { feedback = 1000, status = Status() }.Write);
            });
            server.On(NetMessageType.CG_Club_Battle_Show_Help_Hero, call =>
            {
                Club club = Mine(call);
                if (club != null) HelpList(call, club);
            });
            server.On(NetMessageType.CG_Club_Get_Help_Hero, call =>
            {
                Club club = Mine(call);
                long key = call.Reader.readLong();
                CastleHelp help = club?.Helpers.Find(h => h.Role.Key == key);
                if (club == null) return;
                if (help == null) { Goods.Refuse(call, NotHelping); return; }
                call.Reply(NetMessageType.GC_Club_Help_Hero, new GC_Club_Help_Hero_Msg { feedback = 1000, clubHeroHelpInfo = Info(help) }.Write);
            });
            server.On(NetMessageType.CG_Club_Level_Info, call =>
            {
                Club club = Mine(call);
                int level = call.Reader.readInt();
                if (club == null) return;
                if (!call.Role.ClubMay("chooseCopy")) { Goods.Refuse(call, ClubArea.NoRight); return; }
                Dictionary<string, string> row = Goods.Row("ClubLevelTemplateVODataCenter", "levelID", level);
                if (row == null || Goods.Int(row, "openLevel") > club.Lv) { Goods.Refuse(call, LevelClosed); return; }
                if (club.BattleLevel != level)
                {
                    club.BattleLevel = level;
                    club.Castles.Clear();
                    club.Helpers.Clear();
                    club.LordHp.Clear();
                    Castles(club);
                }
                LevelInfo(call, club);
            });
            server.On(NetMessageType.CG_Club_Battle_Show_Inspire, call =>
            {
                Club club = Mine(call);
                int castleId = call.Reader.readInt();
                if (club == null) return;
                GC_Club_Battle_InspireList_Msg list = new GC_Club_Battle_InspireList_Msg { feedback = 1000 };
                foreach (CastleHelp h in club.Helpers.Where(h => h.CastleId == castleId))
                    list.clubHeroInspireInfoList.Add(new ClubHeroInspireInfo { rolekey = h.Role.Key, inspireCount = h.Inspires });
                call.Reply(NetMessageType.GC_Club_Battle_InspireList, list.Write);
            });
            server.On(NetMessageType.CG_Club_Help_Hero, call =>
            {
                Club club = Mine(call);
                int castleId = call.Reader.readInt();
                long key = call.Reader.readLong();
                if (club == null) return;
                if (!club.Castles.ContainsKey(castleId)) { Goods.Refuse(call, NoSuchCastle); return; }
                HeroAttributeBean hero = call.Role.Hero(key);
                if (hero == null) { Goods.Refuse(call, HeronewArea.NoSuchHero); return; }
                CastleHelp help = club.Helpers.Find(h => h.Role == call.Role);
                if (help?.CastleId != castleId && club.Helpers.Count(h => h.CastleId == castleId) >= Goods.Int(ClubWorld.Constants, "helpNum")) { Goods.Refuse(call, CastleFull); return; }
                if (help == null) club.Helpers.Add(help = new CastleHelp { Role = call.Role });
                if (help.CastleId != castleId) help.PveLineup.Clear();
                help.CastleId = castleId;
                help.Hero = hero;
                call.Reply(NetMessageType.GC_Club_Help_Hero, new GC_Club_Help_Hero_Msg { feedback = 1000, clubHeroHelpInfo = Info(help) }.Write);
            });
            server.On(NetMessageType.CG_Club_Battle_Pve_HeroIn, call => Lineup(call, ClubBattleDataCenter.CLUB_BATTLE_TYPE_PVE));
            server.On(NetMessageType.CG_Club_Battle_Pvp_HeroIn, call => Lineup(call, ClubBattleDataCenter.CLUB_BATTLE_TYPE_PVP));
            server.On(NetMessageType.CG_Club_Battle_Challenge, call =>
            {
                Club club = Mine(call);
                int castleId = call.Reader.readInt(), type = call.Reader.readInt();
                if (club == null) return;
                if (!club.Castles.TryGetValue(castleId, out ClubCastleInfo castle)) { Goods.Refuse(call, NoSuchCastle); return; }
                if (Status() != Fighting) { Goods.Refuse(call, NotFighting); return; }
                CastleHelp help = club.Helpers.Find(h => h.Role == call.Role && h.CastleId == castleId);
                if (help == null) { Goods.Refuse(call, NotHelping); return; }
                if (type == ClubBattleDataCenter.CLUB_BATTLE_TYPE_PVP)
                {
                    if (castle.isCompletePve == 0) { Goods.Refuse(call, GuardsStand); return; }
                    if (castle.challenge == 0) { Goods.Refuse(call, ClubbossArea.NoTimes); return; }
                    List<HeroAttributeBean> heroes = help.PvpLineup.Select(x => call.Role.Hero(x.key)).Where(h => h != null).ToList();
                    if (heroes.Count == 0) heroes = call.Role.Heroes.Where(h => call.Role.Lineup.ContainsValue(h.key)).ToList();
                    if (heroes.Count == 0) { Goods.Refuse(call, ClubbossArea.NoLineup); return; }
                    castle.challenge--;
                    Dictionary<string, string> boss = Goods.Row("ArmyBossTemplateVODataCenter", "bossLv", castle.bossId);
                    int ratio = Goods.Int(Goods.Row("ClubBattleTemplateVODataCenter", "castleID", castleId), "PVPBossRatio");
                    long max = (long)Goods.Int(boss, "hp") * ratio / 100;
                    long hp = club.LordHp.TryGetValue(castleId, out long left) ? left : max;
                    GC_PVP_Battle_Msg fight = ClubbossArea.Fight(call.Role, heroes, boss, castle.bossId, ref hp, max, Goods.Int(boss, "attack") * ratio / 100);
                    club.LordHp[castleId] = hp;
                    if (hp <= 0) castle.isFinishPvp = castle.isCompletePvP = 1;
                    if (hp <= 0) club.World.FirstKills.TryAdd(club.BattleLevel, club);
                    call.Reply(NetMessageType.GC_Club_Battle_Challenge, new GC_Club_Battle_Challenge_Msg { feedback = 1000, castleId = castleId, clubWaveType = type }.Write);
                    call.Reply(NetMessageType.GC_PVP_Battle, fight.Write);
                    call.Reply(NetMessageType.GC_War_End, new GC_War_End_Msg { feedback = 1000, win = hp <= 0 ? 1 : 0 }.Write);
                    Enter(call, club);
                    return;
                }
                help.GuardsFight = true;
                call.Reply(NetMessageType.GC_Club_Battle_Challenge, new GC_Club_Battle_Challenge_Msg { feedback = 1000, castleId = castleId, clubWaveType = type }.Write);
            });
            // The clubs of the server that chose a level, the highest level first, then the most castles taken.
            server.On(NetMessageType.CG_Club_Battle_Rank, call =>
            {
                if (Mine(call) == null) return;
                GC_Club_Battle_Rank_Msg rank = new GC_Club_Battle_Rank_Msg { feedback = 1000 };
                foreach (Club c in ClubWorld.Of(server).Clubs.Where(c => c.BattleLevel > 0).OrderByDescending(c => c.BattleLevel).ThenByDescending(c => c.Castles.Values.Count(k => k.isFinishPvp == 1)))
                    rank.clubBattleRankInfoList.Add(new ClubBattleRankInfo
                    {
                        rank = (short)(rank.clubBattleRankInfoList.Count + 1), clubName = c.Name, level = c.BattleLevel, passNum = c.Castles.Values.Count(k => k.isFinishPvp == 1)
                    });
                call.Reply(NetMessageType.GC_Club_Battle_Rank, rank.Write);
            });
        }

        // The club's battle as the role finds it: level, status, helpers, first kill, and its castles.
        static void Enter(Call call, Club club)
        {
            Castles(club);
            LevelInfo(call, club);
            call.Reply(NetMessageType.GC_Club_Battle_Status, new GC_Club_Battle_Status_Msg { feedback = 1000, status = Status() }.Write);
            HelpList(call, club);
            Club first = club.World.FirstKills.TryGetValue(club.BattleLevel, out Club c) ? c : null;
            if (first != null) call.Reply(NetMessageType.GC_Club_Battle_FirstKill, new GC_Club_Battle_FirstKill_Msg { feedback = 1000, clubName = first.Name, clubLordName = first.Lead.Name }.Write);
            GC_Club_Enter_Battle_Msg enter = new GC_Club_Enter_Battle_Msg { feedback = 1000 };
            foreach (ClubCastleInfo castle in club.Castles.Values)
            {
                CastleHelp mine = club.Helpers.Find(h => h.Role == call.Role && h.CastleId == castle.castleId);
                castle.isHelp = (byte)(mine != null ? 1 : 0);
                castle.heroXYInfoPveList = mine?.PveLineup ?? new List<HeroXYInfo>();
                castle.heroXYInfoPvpList = mine?.PvpLineup ?? new List<HeroXYInfo>();
                enter.clubCastleInfoList.Add(castle);
            }
            call.Reply(NetMessageType.GC_Club_Enter_Battle, enter.Write);
        }

        // A helper's placement of the castle's helpers (PvE) or of its own heroes (PvP) there.
        static void Lineup(Call call, int type)
        {
            Club club = Mine(call);
            int castleId = call.Reader.readInt();
            List<HeroXYInfo> lineup = new List<HeroXYInfo>();
            for (int n = call.Reader.readInt(); n > 0; n--)
            {
                HeroXYInfo xy = new HeroXYInfo();
                xy.Read(call.Reader);
                lineup.Add(xy);
            }
            if (club == null) return;
            CastleHelp help = club.Helpers.Find(h => h.Role == call.Role && h.CastleId == castleId);
            if (help == null) { Goods.Refuse(call, NotHelping); return; }
            List<HeroXYInfo> kept = type == ClubBattleDataCenter.CLUB_BATTLE_TYPE_PVE ? help.PveLineup : help.PvpLineup;
            kept.Clear();
            kept.AddRange(lineup);
            call.Reply(NetMessageType.GC_Club_Battle_HeroIn, new GC_Club_Battle_HeroIn_Msg { feedback = 1000, castleId = castleId, clubWaveType = type }.Write);
        }

        public static int Status()
        {
            Dictionary<string, string> constants = ClubWorld.Constants;
            int hour = StandIn.Now.LocalDateTime.Hour;
            return hour >= Goods.Int(constants, "battleTime") && hour < Goods.Int(constants, "closeTime") ? Fighting : Prepare;
        }

        // The castles of the club's level; a club that chose none takes the first level it has reached.
        static void Castles(Club club)
        {
            if (club.BattleLevel == 0)
                club.BattleLevel = Tables.Rows("ClubLevelTemplateVODataCenter").Where(r => Goods.Int(r, "openLevel") <= club.Lv).Select(r => Goods.Int(r, "levelID")).DefaultIfEmpty(0).Min();
            foreach (Dictionary<string, string> row in Tables.Rows("ClubBattleTemplateVODataCenter").Where(r => Goods.Int(r, "level") == club.BattleLevel))
            {
                int id = Goods.Int(row, "castleID");
                if (!club.Castles.ContainsKey(id))
                    club.Castles[id] = new ClubCastleInfo { castleId = id, challenge = (byte)Goods.Int(ClubWorld.Constants, "clubBattleNum"), waveId = Goods.Int(row, "PVELevelID"), bossId = Goods.Int(row, "PVPBossID") };
            }
            // The club's members the server plays send the first hero of their lineup to help, a castle each in turn.
            List<int> ids = club.Castles.Keys.OrderBy(k => k).ToList();
            foreach (RoleState m in club.Members.Where(m => club.World.Players.Contains(m) && !club.Helpers.Exists(h => h.Role == m)).ToList())
                if (ids.Count > 0 && Rivals.Side(m).FirstOrDefault() is HeroAttributeBean hero)
                    club.Helpers.Add(new CastleHelp { Role = m, CastleId = ids[club.Helpers.Count % ids.Count], Hero = hero });
        }

        static void LevelInfo(Call call, Club club)
        {
            int open = Tables.Rows("ClubLevelTemplateVODataCenter").Where(r => Goods.Int(r, "openLevel") <= club.Lv).Select(r => Goods.Int(r, "levelID")).DefaultIfEmpty(0).Max();
            call.Reply(NetMessageType.GC_Club_Level_Info, new GC_Club_Level_Info_Msg { feedback = 1000, openLevel = open, activeLevel = club.BattleLevel, selectLevel = club.BattleLevel }.Write);
        }

        static void HelpList(Call call, Club club)
        {
            GC_Club_HeroHelpList_Show_Msg list = new GC_Club_HeroHelpList_Show_Msg { feedback = 1000 };
            foreach (CastleHelp h in club.Helpers) list.clubHeroHelpInfoList.Add(Info(h));
            call.Reply(NetMessageType.GC_Club_HeroHelpList_Show, list.Write);
        }

        static ClubHeroHelpInfo Info(CastleHelp h) => new ClubHeroHelpInfo
        {
            rolekey = h.Role.Key, roleName = h.Role.Name, castleId = h.CastleId, heroDetailed = h.Hero, insprieCount = h.Inspires, isComplete = h.Complete
        };

        // The report of a castle's guards' fight the role took (CG_War_Report of the castle's wave): won (the end point
        // still standing), the castle's guards are beaten and the helper has passed, and the role hears of its club's
        // battle as it now stands. False when the role took no such fight.
        public static bool GuardsReport(Call call, int waveId, long ep)
        {
            Club club = call.Role.Club;
            CastleHelp help = club?.Helpers.Find(h => h.Role == call.Role && h.GuardsFight && club.Castles.TryGetValue(h.CastleId, out ClubCastleInfo c) && c.waveId == waveId);
            if (help == null) return false;
            help.GuardsFight = false;
            int win = ep > 0 ? 1 : 0;
            if (win == 1) club.Castles[help.CastleId].isCompletePve = (byte)(help.Complete = 1);
            call.Reply(NetMessageType.GC_War_End, new GC_War_End_Msg { feedback = 1000, waveId = waveId, win = win }.Write);
            if (win == 1) Enter(call, club);
            return true;
        }

        static Club Mine(Call call)
        {
            int clubId = call.Reader.readInt();
            if (call.Role.Club == null || call.Role.ClubId != clubId) { Goods.Refuse(call, ClubArea.NotInClub); return null; }
            return call.Role.Club;
        }
    }
}
