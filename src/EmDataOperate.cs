/*
 * Three mail and bag data operations, valued 0 to 2, each tagged with a string value equal to its
 * own name through the EnumUtility attributes.
 */
using EnumUtility;

/// <summary>
/// mail和bag数据操作类型
/// </summary>
[EnumAttribute(typeof(string), null)]
public enum EmDataOperate
{
    [EnumElementAttribute(gValue = "RemoveItem")]
    RemoveItem=0, //移除物品
    [EnumElementAttribute(gValue = "AddItem")]
    AddItem, //添加物品
    [EnumElementAttribute(gValue = "CountChange")]
    CountChange, //数量改变


}
