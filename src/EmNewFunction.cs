/// <summary>
/// Function id (EmFunctionID.Club) whose open level is the lowest join level a club may set.
/// </summary>
public enum EmNewFunction
{
    Club_Join_Limit_LV = (int)EmFunctionID.Club,
}
