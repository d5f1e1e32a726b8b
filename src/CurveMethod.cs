public enum CurveMethod
{
    Pos_Linear,//位置线性运动
    Pos_EaseIn,//位置慢进快出
    Pos_EaseOut,//位置快速滑动
    Pos_EaseInOut,//位置慢进慢出
    Pos_EaseOutElastic,//位置弹性滑入
    /// <summary>
    /// Values are implicit, so _Position_ is 5, _Scale_ is 15 and _Alpha_ is 20; adding any member
    /// shifts every later value.
    /// </summary>
    _Position_,//位置曲线运动分割线

    Scale_Linear,//缩放线性运动
    Scale_EastIn,//缩放实际减速
    Scale_EastOut,//缩放时间增速
    Scale_Appear,//缩放弹性出现   
    Scale_ElasticAppear,//缩放弹性出现
    Scale_ElasticDisappear,//缩放弹性消失
    Scale_Jump, //跳跃
    Scale_Breath,//呼吸
    Scale_Bounce,//弹性
    _Scale_,//缩放曲线运动分割线

    Alpha_Linear,//透明度线性变化
    Alpha_EaseIn, //透明度慢进快出
    Alpha_EaseOut,//透明度快进慢出
    Alpha_Breath,//透明度呼吸运动
    _Alpha_//透明度曲线运动分割线


}
