/// <summary>
/// Function ids (EmFunctionID) checked by the recharge and VIP panels.
/// </summary>
public enum EmNewFunctionType
{
    Charge = (int)EmFunctionID.Recharge,
    Vip = (int)EmFunctionID.VIP,
    Shop = (int)EmFunctionID.Store,
}
