public enum ENoticPanelType
{
    /// <summary>
    /// Values are implicit: SingleBtn is 0 and DoubleBtn is 1, so SingleBtn is the default.
    /// </summary>
    SingleBtn, //单按钮
    DoubleBtn, //双按钮
}
