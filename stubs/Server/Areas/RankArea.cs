// Stand-in for the game's servers: the rankings (RankCGMessage) of this server's players (the users' roles and the
// clubs' other players), each board of a tier (RoleWarBean.rankLv) holding the players of that tier: power (the
// lineup's heroes' power), the campaign's stars, the strongest hero, the equipment's and the ornaments' score (the sum of
// their pieces' grades; the purple and orange ones counted); the arena's board (UIRankingPanel.RankTypeMatch, and the
// board of the arena's level, ArenaArea.ArenaLv) is its ranking, the competition's today's field by audition wins, the
// tower's stars (of no tier) by the climb's best stars. The boards of values this stand-in keeps nowhere (the higher
// arena levels, the tower's floors) are empty; a player's own rank is 0 when it is not on the board.
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class RankArea : Area
    {
        public const int BoardSize = 50;

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Show_Rank, call =>
            {
                ERankingType type = (ERankingType)call.Reader.readInt();
                List<RoleState> board = type == ERankingType.CompetitionRanking ? ContestArea.Ranked(call).Take(BoardSize).ToList() : Board(server, type);
                if (IsHeroBoard(type))
                {
                    GC_HeroShow_Rank_Msg heroes = new GC_HeroShow_Rank_Msg { feedback = 1000 };
                    for (int i = 0; i < board.Count; i++)
                    {
                        HeroAttributeBean hero = board[i].Heroes.OrderByDescending(h => h.fightPower).First();
                        heroes.rankInfoList.Add(new HeroRankInfo
                        {
                            rank = i + 1, roleKey = board[i].Key, name = board[i].Name, vip = board[i].VipLv, heroId = hero.heroId, heroLv = hero.lv, traitLv = hero.traitLv,
                            heroFightPower = hero.fightPower
                        });
                    }
                    call.Reply(NetMessageType.GC_HeroShow_Rank, heroes.Write);
                }
                else if (type >= ERankingType.EquipLowRanking && type <= ERankingType.OrnamentAdvanceRanking)
                {
                    GC_EquipOrnamentsShow_Rank_Msg pieces = new GC_EquipOrnamentsShow_Rank_Msg { feedback = 1000, rankType = (int)type };
                    for (int i = 0; i < board.Count; i++)
                    {
                        List<int> grades = Grades(board[i], type);
                        pieces.rankInfoList.Add(new EquipOrnamentsRankInfo
                        {
                            roleKey = board[i].Key, name = board[i].Name, image = board[i].Image, lv = board[i].Lv, vip = board[i].VipLv, fightPower = board[i].FightPower(),
                            rank = i + 1, rankType = (short)type, score = grades.Sum(), orange = grades.Count(g => g == (int)EmHeroGrade.orange),
                            purple = grades.Count(g => g == (int)EmHeroGrade.purple)
                        });
                    }
                    call.Reply(NetMessageType.GC_EquipOrnamentsShow_Rank, pieces.Write);
                }
                else
                {
                    GC_Show_Rank_Msg rank = new GC_Show_Rank_Msg { feedback = 1000, rankType = (int)type };
                    for (int i = 0; i < board.Count; i++)
                        rank.rankInfoList.Add(new RankInfo
                        {
                            roleKey = board[i].Key, name = board[i].Name, image = board[i].Image, lv = board[i].Lv, vip = board[i].VipLv, fightPower = board[i].FightPower(),
                            rank = i + 1, rankType = (short)type, star = IsStarBoard(type) || type == ERankingType.TowerStarRanking ? (int)Value(board[i], type) : 0
                        });
                    call.Reply(NetMessageType.GC_Show_Rank, rank.Write);
                }
            });
            server.On(NetMessageType.CG_Self_Rank, call =>
            {
                ERankingType type = (ERankingType)call.Reader.readInt();
                List<RoleState> board = type == ERankingType.CompetitionRanking ? ContestArea.Ranked(call) : Board(server, type);
                int at = board.IndexOf(call.Role), wins = at < 0 || type != ERankingType.CompetitionRanking ? 0 : ContestArea.Wins(board, call.Role);
                call.Reply(NetMessageType.GC_Self_Rank, new GC_Self_Rank_Msg { feedback = 1000, rank = at + 1, rankValue = type == ERankingType.CompetitionRanking ? wins : (int)Value(call.Role, type) }.Write);
            });
        }

        // Every player of this server: the users' roles and the clubs' other players.
        public static IEnumerable<RoleState> Players(StandIn server) =>
            server.Users.Where(u => u.Role != null).Select(u => u.Role).Concat(ClubWorld.Of(server).Clubs.SelectMany(c => c.Members)).Distinct();

        static bool IsHeroBoard(ERankingType type) => type >= ERankingType.HeroFightLowRanking && type <= ERankingType.HeroFightAdvanceRanking;

        static bool IsStarBoard(ERankingType type) => type >= ERankingType.PveStarsLowRanking && type <= ERankingType.PveStarsAdvanceRanking;

        static int Tier(ERankingType type)
        {
            if (type >= ERankingType.PveStarsLowRanking && type <= ERankingType.OrnamentAdvanceRanking) return ((int)type - (int)ERankingType.PveStarsLowRanking) % 3 + 1;
            return 0;
        }

        // The grades of the role's pieces of equipment (an equipment board) or ornaments (an ornament board).
        static List<int> Grades(RoleState role, ERankingType type) => type <= ERankingType.EquipAdvanceRanking
            ? role.Equips.Select(e => Goods.Int(Goods.Row("EquipTemplateVODataCenter", "equipID", e.equipId), "grade")).ToList()
            : role.Ornaments.Select(o => Goods.Int(Goods.Row("OrnamentsTemplateVODataCenter", "ornamentsID", o.itemId), "grade")).ToList();

        static long Value(RoleState role, ERankingType type)
        {
            if (IsHeroBoard(type)) return role.Heroes.Count == 0 ? 0 : role.Heroes.Max(h => h.fightPower);
            if (type >= ERankingType.FightPowerLowRanking && type <= ERankingType.FightPowerAdvanceRanking) return role.FightPower();
            if (IsStarBoard(type)) return role.Waves.Values.Sum(w => w.star);
            if (type >= ERankingType.EquipLowRanking && type <= ERankingType.OrnamentAdvanceRanking) return Grades(role, type).Sum();
            if (type == ERankingType.TowerStarRanking) return role.ClimbBestStars;
            return 0;
        }

        // The players on a board, best first: those of its tier (any, on a board of none) with a value on it.
        static List<RoleState> Board(StandIn server, ERankingType type) => (int)type == UIRankingPanel.RankTypeMatch || (int)type == ArenaArea.ArenaLv
            ? Rivals.Of(server).ArenaRanks.Take(BoardSize).ToList() : Players(server)
            .Where(p => (Tier(type) == 0 || p.RankLv == Tier(type)) && Value(p, type) > 0 && (!IsHeroBoard(type) || p.Heroes.Count > 0))
            .OrderByDescending(p => Value(p, type)).ThenBy(p => p.Key).Take(BoardSize).ToList();
    }
}
