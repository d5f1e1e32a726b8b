using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pair of the competition's top eight: its quarter-final (the first battle given) with the two
/// roles and their lines, and the line on to the semi-final (the second battle, when there is one),
/// lit when this pair's winner won that too.
/// </summary>
public class CompetitionFightCouple : MonoBehaviour
{
    // Line sprites: not fought yet, lost, won.
    public static string[] lineColorSpriteName = new string[] { "line_normal", "line_lose", "line_win" };

    public CompetitionRoleCtrl[] roleCtrls;
    // One line from each role, and the line on to the semi-final.
    public UISprite[] lineArray;

    public static void SetLinesColor(UISprite[] lines, string spriteName)
    {
        foreach (UISprite line in lines)
        {
            line.spriteName = spriteName;
        }
    }

    public void SetData(List<ContestBattleInfo> battles)
    {
        ContestBattleInfo quarter = battles.Count > 0 ? battles[0] : null;
        long winner = 0;
        for (int i = 0; i < 2; i++)
        {
            ContestRoleInfo role = quarter != null && quarter.contestRoleList.Count > i ? quarter.contestRoleList[i] : null;
            int winLose = role == null || quarter.winuid == 0 ? -1 : (role.roleKey == quarter.winuid ? 1 : 0);
            if (winLose == 1)
            {
                winner = role.roleKey;
            }
            roleCtrls[i].SetData(role, winLose);
            lineArray[i].spriteName = lineColorSpriteName[winLose < 0 ? 0 : (winLose == 1 ? 2 : 1)];
        }
        ContestBattleInfo semi = battles.Count > 1 ? battles[1] : null;
        bool semiWon = semi != null && winner != 0 && semi.winuid == winner;
        lineArray[2].spriteName = lineColorSpriteName[semiWon ? 2 : 0];
    }
}
