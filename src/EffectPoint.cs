/// <summary>
/// Eight effect points with implicit values 0 to 7, from Jiao to Screen.
/// </summary>
public enum EffectPoint
{
    Jiao,
    Tou,
    Shou,
    Du,
    Ground,
    Weapon,
    JiaoG ,
    Screen
};
