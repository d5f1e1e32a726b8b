/// <summary>
/// First argument of Global/OrnamentDetailPanel (OrnamentDetailPanel.SimpleOrnament).
/// </summary>
public enum EOrnamentPanelType
{
    Show_Info = 0,
}
