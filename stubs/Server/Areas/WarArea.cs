// Stand-in for the game's servers: the campaign (normal, elite and nightmare waves of BattleNormalSetVO). A wave may be
// started when it is open (normal: up to the role's max wave; elite and nightmare: up to their max waves, with the
// day's fights of constantTemplateVO eliteBattle / hardBattle plus those bought left), its PvP check (if it has one) is
// won, the role has its stamina (powerCast) and, for a normal wave, fights left (rePlayTimes less the day's fights).
// The battle report decides: won while the end point keeps hearts (ep > 0), three stars with all of endMaxHP kept, two
// with half, else one. A won fight takes the stamina, counts the fight, keeps the best stars, opens the next wave (a
// normal wave also its linked elite and nightmare waves, xtremeWave / hardWaveID) and gives the wave's silver, the role
// exp (level * powerCast), hero exp (level * exp) and its spoils (BattleSpoilsTemplateVO). A three-star normal wave may
// be swept (the function 16 open). Resets (VipPrivilegeTemplateVO replicaReset*) and elite / nightmare fights
// (replicaReset2 / hardReset1) are bought with diamonds at BattleResetTemplateVO's price; a level's (elite / nightmare:
// a chapter's) star chests give their gifts once its stars reach each chest's count.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public class WarArea : Area
    {
        public const int WaveClosed = -5801, NoStamina = -5802, NoFights = -5803, NotThreeStars = -5804, NoResets = -5805,
            NotEnoughStars = -5806, ChestClaimed = -5807, NotStarted = -5808, NoBuys = -5809, SweepClosed = -5810, PvpCheckFirst = -5819;
        const int DiamondNotEnough = -4604, SweepFunction = (int)EmFunctionID.SweepInstance;
        const int Normal = 0, Elite = 3, Nightmare = 4;

        public override void Register(StandIn server)
        {
            server.Loading.Add(Load);
            server.On(NetMessageType.CG_War_Info, call => call.Reply(NetMessageType.GC_War_Info, LevelInfo(call.Role, call.Reader.readInt()).Write));
            server.On(NetMessageType.CG_War_Start, call =>
            {
                int type = call.Reader.readInt(), waveId = call.Reader.readInt(), times = call.Reader.readInt();
                if (type == 1)
                {
                    Sweep(call, waveId, times);
                    return;
                }
                Dictionary<string, string> wave = Wave(waveId);
                int refused = CanFight(call.Role, wave, 1);
                if (refused != 0)
                {
                    call.Reply(NetMessageType.GC_War_Start, new GC_War_Start_Msg { feedback = refused, waveId = waveId }.Write);
                    return;
                }
                call.Role.StartedWave = waveId;
                call.Reply(NetMessageType.GC_War_Start, new GC_War_Start_Msg { feedback = 1000, waveId = waveId, secrId = call.Role.Key }.Write);
            });
            server.On(NetMessageType.CG_War_Sweeps, call =>
            {
                call.Reader.readInt();
                Sweep(call, call.Reader.readInt(), call.Reader.readInt());
            });
            server.On(NetMessageType.CG_War_Report, call =>
            {
                long ep = call.Reader.readLong();
                call.Reader.readUTF();
                WarReportInfo info = new WarReportInfo();
                info.Read(call.Reader);
                RoleState role = call.Role;
                if (ClubBattleArea.GuardsReport(call, info.waveId, ep)) return;
                if (WarhighestArea.Report(call, info.waveId, ep)) return;
                if (info.waveId == 0 || info.waveId != role.StartedWave)
                {
                    call.Reply(NetMessageType.GC_War_End, new GC_War_End_Msg { feedback = NotStarted, waveId = info.waveId }.Write);
                    return;
                }
                role.StartedWave = 0;
                Dictionary<string, string> wave = Wave(info.waveId);
                int max = Goods.Int(wave, "gameMode") == (int)EBattleGameMode.NPC ? 10000 : Math.Max(1, Goods.Int(wave, "endMaxHP"));
                int star = ep <= 0 ? 0 : ep >= max ? 3 : ep * 2 >= max ? 2 : 1;
                GC_War_End_Msg end = new GC_War_End_Msg { feedback = 1000, waveId = info.waveId, win = star > 0 ? 1 : 0, star = star };
                if (star > 0) end.RewardsList.Add(Win(call, wave, star));
                end.num = role.Wave(info.waveId).num;
                call.Reply(NetMessageType.GC_War_End, end.Write);
            });
            server.On(NetMessageType.CG_Reset_WaveInfo, call =>
            {
                RoleState role = call.Role;
                int waveId = call.Reader.readInt();
                Dictionary<string, string> wave = Wave(waveId);
                if (wave == null)
                {
                    Goods.Refuse(call, WaveClosed);
                    return;
                }
                int kind = Goods.Int(wave, "isXtreme");
                WaveInfo state = role.Wave(waveId);
                string allowance = kind == Elite ? "replicaReset3" : kind == Nightmare ? "hardReset2" : "replicaReset";
                int priceType = kind == Elite ? 4 : kind == Nightmare ? 6 : 1;
                if (!Buy(call, allowance, state.resetTimes, priceType, NoResets)) return;
                state.num = 0;
                state.resetTimes++;
                call.Reply(NetMessageType.GC_Reset_WaveInfo, new GC_Reset_WaveInfo_Msg { feedback = 1000, WaveInfo = state }.Write);
            });
            server.On(NetMessageType.CG_Buy_EliteWaveTimes, call =>
            {
                if (!Buy(call, "replicaReset2", call.Role.EliteBought, 2, NoBuys)) return;
                call.Role.EliteBought++;
                SendWar(call);
            });
            server.On(NetMessageType.CG_Buy_HardWaveTimes, call =>
            {
                if (!Buy(call, "hardReset1", call.Role.HardBought, 5, NoBuys)) return;
                call.Role.HardBought++;
                SendWar(call);
            });
            server.On(NetMessageType.CG_War_getReward, call =>
            {
                int levelId = call.Reader.readInt(), chest = call.Reader.readInt();
                Dictionary<string, string> level = Goods.Row("BattleLevelInfoVODataCenter", "levelID", levelId);
                if (Claim(call, level, "levelGiftSet", LevelStars(call.Role, levelId), levelId, chest))
                    call.Reply(NetMessageType.GC_War_getReward, new GC_War_getReward_Msg { feedback = 1000, LevelId = levelId, rewardId = chest }.Write);
            });
            server.On(NetMessageType.CG_EliteWar_getReward, call => ClaimChapter(call, Elite));
            server.On(NetMessageType.CG_HardWave_getReward, call => ClaimChapter(call, Nightmare));
            // A wave's PvP check (BattlePvPCheckTemplateVO of the wave's ID): the lineup against a rival of the role's
            // level with robotID heroes; won, the wave is open to its fights.
            server.On(NetMessageType.CG_Pvp_CheckInfo, call =>
            {
                int waveId = call.Reader.readInt();
                Dictionary<string, string> check = Goods.Row("BattlePvPCheckTemplateVODataCenter", "ID", waveId);
                if (check == null || CanFight(call.Role, Wave(waveId), 0) == WaveClosed)
                {
                    Goods.Refuse(call, WaveClosed);
                    return;
                }
                GC_PVP_Battle_Msg battle = Rivals.Of(call.Server).Fight(call.Role, Rivals.Of(call.Server).Make(call.Role.Lv, Math.Max(1, Goods.Int(check, "robotID"))), out bool won, out _);
                if (won)
                {
                    WaveInfo state = call.Role.Wave(waveId);
                    state.isPvp = 1;
                    call.Reply(NetMessageType.GC_Update_WavePvp, new GC_Update_WavePvp_Msg { feedback = 1000, WaveInfo = state }.Write);
                }
                call.Reply(NetMessageType.GC_PVP_Battle, battle.Write);
                call.Reply(NetMessageType.GC_Grab_Result, Rivals.Result(won ? 23 : 24, new List<RewardData>()).Write);
            });
            server.On(NetMessageType.CG_War_Hero_In, call =>
            {
                int levelId = call.Reader.readInt();
                call.Reader.readInt();
                List<HeroXYInfo> places = new List<HeroXYInfo>();
                for (int i = call.Reader.readInt(); i > 0; i--)
                {
                    HeroXYInfo place = new HeroXYInfo();
                    place.Read(call.Reader);
                    places.Add(place);
                }
                call.Role.HeroPlaces[levelId] = places;
                call.Reply(NetMessageType.GC_War_Hero_In, new GC_War_Hero_In_Msg { feedback = 1000 }.Write);
            });
        }

        static Dictionary<string, string> Wave(int waveId) => Goods.Row("BattleNormalSetVODataCenter", "waveID", waveId);

        static IEnumerable<Dictionary<string, string>> Waves(int kind) =>
            Tables.Rows("BattleNormalSetVODataCenter").FindAll(w => kind == Normal ? Goods.Int(w, "isXtreme") != Elite && Goods.Int(w, "isXtreme") != Nightmare : Goods.Int(w, "isXtreme") == kind);

        static int Constant(string field) => Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], field);

        // The role's campaign as it loads: a new role has the first wave open.
        static void Load(Call call)
        {
            RoleState role = call.Role;
            if (role.MaxWave == 0) role.MaxWave = Goods.Int(Tables.Rows("BattleNormalSetVODataCenter")[0], "waveID");
            GC_War_Level_Msg levels = new GC_War_Level_Msg { feedback = 1000 };
            foreach (Dictionary<string, string> level in Tables.Rows("BattleLevelInfoVODataCenter"))
            {
                int id = Goods.Int(level, "levelID");
                if (id <= role.MaxWave / 100) levels.WaveInfoList.Add(new WaveLevelInfo { levelId = id, levelStar = LevelStars(role, id) });
            }
            call.Reply(NetMessageType.GC_War_Level, levels.Write);
            GC_War_Xtreme_Info_Msg elite = new GC_War_Xtreme_Info_Msg { feedback = 1000, maxWaveId = role.MaxWaveEssence };
            elite.WaveInfoList.AddRange(Opened(role, Elite));
            elite.eliteWaveGiftList.AddRange(ChapterChests(role, Elite));
            call.Reply(NetMessageType.GC_War_Xtreme_Info, elite.Write);
            GC_War_HardWave_Info_Msg hard = new GC_War_HardWave_Info_Msg { feedback = 1000, maxWaveId = role.MaxHardWave };
            hard.WaveInfoList.AddRange(Opened(role, Nightmare));
            hard.hardWaveGiftList.AddRange(ChapterChests(role, Nightmare));
            call.Reply(NetMessageType.GC_War_HardWave_Info, hard.Write);
            SendWar(call);
        }

        static void SendWar(Call call) =>
            call.Reply(NetMessageType.GC_Update_RoleWar, new GC_Update_RoleWar_Msg { feedback = 1000, roleWarBean = call.Role.WarState() }.Write);

        // The elite or nightmare waves open to the role (up to its max wave of the kind), each with its state.
        static List<WaveInfo> Opened(RoleState role, int kind)
        {
            List<WaveInfo> opened = new List<WaveInfo>();
            foreach (Dictionary<string, string> wave in Waves(kind))
                if (Goods.Int(wave, "waveID") <= (kind == Elite ? role.MaxWaveEssence : role.MaxHardWave)) opened.Add(role.Wave(Goods.Int(wave, "waveID")));
            return opened;
        }

        // The states of elite or nightmare waves that changed (fought or opened).
        static void SendWaves(Call call, int kind, params int[] waveIds)
        {
            List<WaveInfo> states = new List<WaveInfo>();
            foreach (int waveId in waveIds) if (waveId > 0) states.Add(call.Role.Wave(waveId));
            if (kind == Elite) call.Reply(NetMessageType.GC_UpdateWar_Xtreme_Info, new GC_UpdateWar_Xtreme_Info_Msg { feedback = 1000, WaveInfoList = states }.Write);
            else call.Reply(NetMessageType.GC_UpdateWar_HardWave_Info, new GC_UpdateWar_HardWave_Info_Msg { feedback = 1000, WaveInfoList = states }.Write);
        }

        public static GC_War_Info_Msg LevelInfo(RoleState role, int levelId)
        {
            GC_War_Info_Msg info = new GC_War_Info_Msg { feedback = 1000, LevelId = levelId, maxWaveId = role.MaxWave, fightNum = role.Wave(role.MaxWave).num };
            foreach (Dictionary<string, string> wave in Waves(Normal))
                if (Goods.Int(wave, "levelID") == levelId && role.Waves.TryGetValue(Goods.Int(wave, "waveID"), out WaveInfo state)) info.WaveInfoList.Add(state);
            info.GiftInfoList.AddRange(Chests(role, levelId));
            if (role.HeroPlaces.TryGetValue(levelId, out List<HeroXYInfo> places)) info.HeroXYInfoList.AddRange(places);
            return info;
        }

        // The stars of a level's normal waves, or of a chapter's elite or nightmare waves.
        static int LevelStars(RoleState role, int levelId) => Stars(role, Normal, w => Goods.Int(w, "levelID") == levelId);

        static int Stars(RoleState role, int kind, Predicate<Dictionary<string, string>> of)
        {
            int stars = 0;
            foreach (Dictionary<string, string> wave in Waves(kind))
                if (of(wave) && role.Waves.TryGetValue(Goods.Int(wave, "waveID"), out WaveInfo state)) stars += state.star;
            return stars;
        }

        // The chests claimed (state 2): the client takes a chest it is given as claimed.
        static List<GiftInfo> Chests(RoleState role, int key)
        {
            List<GiftInfo> chests = new List<GiftInfo>();
            foreach (int chest in role.Chests(key)) chests.Add(new GiftInfo { giftId = chest, state = 2 });
            return chests;
        }

        static Dictionary<string, string> Chapter(int chapterId, int kind) =>
            Tables.Rows("BattleChapterTemplateVODataCenter").Find(c => Goods.Int(c, "levelID") == chapterId && Goods.Int(c, "levelType") == (kind == Elite ? 1 : 2));

        static int ChapterKey(int chapterId, int kind) => chapterId * 10 + (kind == Elite ? 1 : 2);

        static List<EliteWaveGiftInfo> ChapterChests(RoleState role, int kind)
        {
            List<EliteWaveGiftInfo> gifts = new List<EliteWaveGiftInfo>();
            HashSet<int> chapters = new HashSet<int>();
            foreach (Dictionary<string, string> wave in Waves(kind)) chapters.Add(Goods.Int(wave, "chapter"));
            foreach (int chapterId in chapters)
            {
                EliteWaveGiftInfo gift = new EliteWaveGiftInfo { chapterId = chapterId };
                gift.giftInfoList.AddRange(Chests(role, ChapterKey(chapterId, kind)));
                gifts.Add(gift);
            }
            return gifts;
        }

        // 0 when the role may fight the wave times; else the error code.
        static int CanFight(RoleState role, Dictionary<string, string> wave, int times)
        {
            if (wave == null || Goods.Int(wave, "activeLevel") > role.Lv) return WaveClosed;
            int waveId = Goods.Int(wave, "waveID"), kind = Goods.Int(wave, "isXtreme");
            if (waveId > (kind == Elite ? role.MaxWaveEssence : kind == Nightmare ? role.MaxHardWave : role.MaxWave)) return WaveClosed;
            if (Goods.Row("BattlePvPCheckTemplateVODataCenter", "ID", waveId) != null && role.Wave(waveId).isPvp != 1) return PvpCheckFirst;
            if (PhysicalArea.Info(role).physical < Goods.Int(wave, "powerCast") * times) return NoStamina;
            int left = kind == Elite ? Constant("eliteBattle") + role.EliteBought - role.EliteUsed
                : kind == Nightmare ? Constant("hardBattle") + role.HardBought - role.HardUsed
                : Goods.Int(wave, "rePlayTimes") - role.Wave(waveId).num;
            return left < times ? NoFights : 0;
        }

        // A won fight: its costs, the wave's state and the role's progress, and its rewards given.
        static RewardsInfo Win(Call call, Dictionary<string, string> wave, int star)
        {
            RoleState role = call.Role;
            int waveId = Goods.Int(wave, "waveID"), kind = Goods.Int(wave, "isXtreme"), next = Goods.Int(wave, "nextWaveID");
            PhysicalArea.Add(call, -Goods.Int(wave, "powerCast"), 0);
            WaveInfo state = role.Wave(waveId);
            state.num++;
            state.star = Math.Max(state.star, star);
            if (state.num == 1) BroadcastState.Trigger(2, waveId, role, "$" + wave["levelInfoName"]);
            int elite = role.MaxWaveEssence, hard = role.MaxHardWave;
            if (kind == Elite) role.EliteUsed++;
            if (kind == Nightmare) role.HardUsed++;
            if (next > 0 && kind == Elite && waveId == role.MaxWaveEssence) role.MaxWaveEssence = next;
            else if (next > 0 && kind == Nightmare && waveId == role.MaxHardWave) role.MaxHardWave = next;
            else if (next > 0 && kind != Elite && kind != Nightmare && waveId == role.MaxWave) role.MaxWave = next;
            if (kind != Elite && kind != Nightmare)
            {
                role.MaxWaveEssence = Math.Max(role.MaxWaveEssence, Goods.Int(wave, "xtremeWave"));
                role.MaxHardWave = Math.Max(role.MaxHardWave, Goods.Int(wave, "hardWaveID"));
            }
            SendWar(call);
            if (kind == Elite || role.MaxWaveEssence != elite) SendWaves(call, Elite, kind == Elite ? waveId : 0, role.MaxWaveEssence != elite ? role.MaxWaveEssence : 0);
            if (kind == Nightmare || role.MaxHardWave != hard) SendWaves(call, Nightmare, kind == Nightmare ? waveId : 0, role.MaxHardWave != hard ? role.MaxHardWave : 0);
            if (kind != Elite && kind != Nightmare)
            {
                int levelId = Goods.Int(wave, "levelID");
                call.Reply(NetMessageType.GC_War_Update_Level, new GC_War_Update_Level_Msg { feedback = 1000, WaveInfo = new WaveLevelInfo { levelId = levelId, levelStar = LevelStars(role, levelId) } }.Write);
            }
            RewardsInfo rewards = new RewardsInfo();
            int lv = role.Lv;
            rewards.rewardDataList.Add(new RewardData { rewardKind = (int)EItemType.Silver, rewardCount = Goods.Int(wave, "money") });
            rewards.rewardDataList.Add(new RewardData { rewardKind = (int)EItemType.PlayerExp, rewardCount = lv * Goods.Int(wave, "powerCast") });
            rewards.rewardDataList.Add(new RewardData { rewardKind = (int)EItemType.HeroExp, rewardCount = lv * Goods.Int(wave, "exp") });
            foreach (string spoils in (wave.TryGetValue("spoils", out string cell) ? cell : "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                Dictionary<string, string> row = Goods.Row("BattleSpoilsTemplateVODataCenter", "spoilsID", int.Parse(spoils));
                for (int i = 1; row != null && i <= 10; i++)
                    if (Goods.Int(row, "item" + i + "Type") > 0)
                        rewards.rewardDataList.Add(new RewardData { rewardKind = Goods.Int(row, "item" + i + "Type"), rewardId = Goods.Int(row, "item" + i + "ID"), rewardCount = Goods.Int(row, "item" + i + "Count") });
            }
            rewards.rewardDataList.RemoveAll(r => r.rewardCount <= 0);
            foreach (RewardData reward in rewards.rewardDataList)
            {
                if (reward.rewardKind == (int)EItemType.PlayerExp) role.GainExp(call, reward.rewardCount);
                else Goods.Give(call, reward.rewardKind, reward.rewardId, reward.rewardCount);
            }
            return rewards;
        }

        static void Sweep(Call call, int waveId, int times)
        {
            RoleState role = call.Role;
            Dictionary<string, string> wave = Wave(waveId);
            int refused = !role.OpenFunctions().Contains(SweepFunction) ? SweepClosed
                : wave != null && role.Wave(waveId).star < 3 ? NotThreeStars
                : times <= 0 ? NoFights : CanFight(role, wave, times);
            if (refused != 0)
            {
                call.Reply(NetMessageType.GC_War_End, new GC_War_End_Msg { feedback = refused, waveId = waveId, isFast = 1 }.Write);
                return;
            }
            GC_War_End_Msg end = new GC_War_End_Msg { feedback = 1000, waveId = waveId, win = 1, star = 3, isFast = 1 };
            for (int i = 0; i < times; i++) end.RewardsList.Add(Win(call, wave, 3));
            end.num = role.Wave(waveId).num;
            call.Reply(NetMessageType.GC_War_End, end.Write);
        }

        // Pays for the next of the VIP level's allowance (a VipPrivilegeTemplateVO field), at BattleResetTemplateVO's price
        // of its battleType for that time; false (refused) when none is left or the diamonds are short.
        static bool Buy(Call call, string allowance, int used, int priceType, int noneLeft)
        {
            Dictionary<string, string> vip = Goods.Row("VipPrivilegeTemplateVODataCenter", "vipLv", call.Role.VipLv);
            Dictionary<string, string> price = Tables.Rows("BattleResetTemplateVODataCenter").Find(r => Goods.Int(r, "battleType") == priceType && Goods.Int(r, "frequency") == used + 1);
            if (Goods.Int(vip, allowance) <= used || price == null)
            {
                Goods.Refuse(call, noneLeft);
                return false;
            }
            if (!Goods.Pay(call, (int)EItemType.Diamond, 0, Goods.Int(price, "useUp")))
            {
                Goods.Refuse(call, DiamondNotEnough);
                return false;
            }
            return true;
        }

        // Gives a chest's gift (row's starGiftN: kind,id,count|...) once the stars reach its count; else refuses.
        static bool Claim(Call call, Dictionary<string, string> row, string countField, int stars, int key, int chest)
        {
            if (row == null || chest < 1 || chest > 3 || stars < Goods.Int(row, countField + chest))
            {
                Goods.Refuse(call, NotEnoughStars);
                return false;
            }
            if (!call.Role.Chests(key).Add(chest))
            {
                Goods.Refuse(call, ChestClaimed);
                return false;
            }
            foreach (string reward in row["starGift" + chest].Split('|', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] cells = reward.Split(',');
                Goods.Give(call, int.Parse(cells[0]), int.Parse(cells[1]), int.Parse(cells[2]));
            }
            return true;
        }

        static void ClaimChapter(Call call, int kind)
        {
            int chapterId = call.Reader.readInt(), chest = call.Reader.readInt();
            int stars = Stars(call.Role, kind, w => Goods.Int(w, "chapter") == chapterId);
            if (!Claim(call, Chapter(chapterId, kind), "chapterGiftSet", stars, ChapterKey(chapterId, kind), chest)) return;
            List<EliteWaveGiftInfo> gifts = ChapterChests(call.Role, kind).FindAll(g => g.chapterId == chapterId);
            if (kind == Elite) call.Reply(NetMessageType.GC_UpdateEliteWar_Gift_Info, new GC_UpdateEliteWar_Gift_Info_Msg { feedback = 1000, eliteWaveGiftList = gifts }.Write);
            else call.Reply(NetMessageType.GC_UpdateHardWave_Gift_Info, new GC_UpdateHardWave_Gift_Info_Msg { feedback = 1000, hardWaveGiftList = gifts }.Write);
        }
    }
}
