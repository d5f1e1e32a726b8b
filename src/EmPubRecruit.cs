/// <summary>
/// Recruit ids, numbered as EmRecruitType (a ten-draw is its single draw plus 3, limited recruit 7).
/// </summary>
public enum EmPubRecruit
{
    Junior = 1,
    Senior = 2,
    Top = 3,
    JuniorTen = 4,
    TopTen = 6,
    Horse = 7,
}
