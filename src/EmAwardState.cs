//物品属性索引
public enum EmAwardState
{
    /// <summary>
    /// NONE is 3, not 0, so a default value reads as CAN_NOT_GET.
    /// </summary>
    CAN_NOT_GET=0,  //不可领取
    CAN_GET=1,      //可领取
    ALREADY_GET=2,  //已领取
    NONE=3         //轻容错，三种状态之外的状态
}
