/// <summary>
/// First argument of City/StrengthEnergyBuyPanel when the ornament grab runs out of energy: the
/// energy item id.
/// </summary>
public enum eSource
{
    sourceFromOrnamentPanel = 6,
}
