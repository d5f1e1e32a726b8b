using UnityEngine;

/// <summary>
/// Shared delegate, rank badge images and the enough / not-enough text colours.
/// </summary>
public static class CommonDefine
{
    public delegate void voidfunc();

    // Indexed by rank 1 to 3; index 0 has no image.
    public static readonly int[] RankingNum = new int[] { 0, 9004001, 9004002, 9004003 };
    public static readonly int[] RankingNumIcon = new int[] { 0, 9004011, 9004012, 9004013 };

    public static readonly Color sufficientColor = Color.green;
    public static readonly Color insufficientColor = Color.red;
}
