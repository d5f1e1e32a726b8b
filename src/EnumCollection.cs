/*
 * Classifies a wave template by its isXtreme code, using the constants 0 to 5 below; every check
 * reads only that one field.
 */
using FengBao_StaticData;
public class EnumCollection
{
    public const int XTREME_NORMAL = 0;
    public const int XTREME_NORMAL_BOSS = 1;
    public const int XTREME_CLUB = 2;
    public const int XTREME_ELITE = 3;
    public const int XTREME_NIGHTMARE = 4;
    public const int XTREME_BOX = 5;

    /// <summary>
    /// Codes 0, 1, 2 and any value outside the constants count as normal here; elite, nightmare and
    /// box all return false.
    /// </summary>
    internal static bool IsNormalWithout(BattleNormalSetVO waveTmpl)
    {
        return waveTmpl.isXtreme != XTREME_ELITE && waveTmpl.isXtreme != XTREME_NIGHTMARE && waveTmpl.isXtreme != XTREME_BOX;
    }

    /// <summary>
    /// Unlike IsNormalWithout, a box wave (code 5) counts as normal here; only elite and nightmare
    /// are excluded.
    /// </summary>
    internal static bool IsNormal(BattleNormalSetVO waveTmpl)
    {
        return waveTmpl.isXtreme != XTREME_ELITE && waveTmpl.isXtreme != XTREME_NIGHTMARE;
    }

    internal static bool IsElite(BattleNormalSetVO waveTmpl)
    {
        return waveTmpl.isXtreme == XTREME_ELITE;
    }

    internal static bool IsNightmare(BattleNormalSetVO waveTmpl)
    {
        return waveTmpl.isXtreme == XTREME_NIGHTMARE;
    }

    internal static bool IsNormalBoss(BattleNormalSetVO waveTmpl)
    {
        return waveTmpl.isXtreme == XTREME_NORMAL_BOSS;
    }

    internal static bool IsBox(BattleNormalSetVO waveTmpl)
    {
        return waveTmpl.isXtreme == XTREME_BOX;
    }
}
