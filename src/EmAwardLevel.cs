//物品属性索引
public enum EmAwardLevel
{
    /// <summary>
    /// Values are explicit, 1 to 3, and 0 names no level.
    /// </summary>
    ONE=1,  //白
    TWO=2,  //蓝
    THREE=3 //紫
}
