/// <summary>
/// How UIAnimInfo moves a panel or widget in or out.
/// </summary>
public enum UIAnimType
{
    TopIn,
    BottomIn,
    LeftIn,
    RightIn,
    PosToPosFlat,
    PosToPosElastic,
    PopUpWidth0_100,
    PopUpHeight0_100,
    PopUp0_100,
    PopUp100_120_100,
    PopUp100_300,
    PopUpBounce,
    BeatIn,
    FadeIn,
    FadeOut,
    FadeBreath,
    PanelPopUp,
    Animation,
}
