/// <summary>
/// Function ids (EmFunctionID) checked by the main city and talk panels.
/// </summary>
public enum EmFunction
{
    FIRST_VIP = (int)EmFunctionID.FisrtRecharge,
    RELOAD_VIP = (int)EmFunctionID.Recharge,
    YUEKA = (int)EmFunctionID.MonthCard,
    MAIL = (int)EmFunctionID.Email,
    Beast = (int)EmFunctionID.GodLikeBeast,
    Lucky = (int)EmFunctionID.LookForGod,
    PropUseHorn = (int)EmFunctionID.UseHorn,
}
