/// <summary>
/// Function ids (EmFunctionID) of the arena and of the elite and nightmare waves.
/// </summary>
public enum EmFunctionType
{
    PVP = (int)EmFunctionID.Arena,
    WAVE_SPACIAL = (int)EmFunctionID.JingYingFuBen,
    WAVE_NIGHTMARE = (int)EmFunctionID.EMengFuBen,
}
