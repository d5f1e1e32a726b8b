/// <summary>
/// Label显示的内容类型
/// </summary>
public enum ELabelContentType
{
    /// <summary>
    /// Values are implicit: Text is 0 and Key is 1, so Text is the default.
    /// </summary>
    Text,//文本
    Key,//Key
}
