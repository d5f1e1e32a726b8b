/// <summary>
/// 合成商店类型
/// </summary>
public enum CombineShopType
{
    /// <summary>
    /// Values are implicit, 0 to 3, and ARENASHOP at 0 is the default.
    /// </summary>
    ARENASHOP,//竞技商店
    MYSTERSHOP,//神秘商店
    CLUBSHOP,//联盟商店
    COMPETITIONSHOP,//精英赛商店
}
