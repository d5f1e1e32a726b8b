/// <summary>
/// 填入特效播放后回调处理
/// </summary>
public delegate void EffectPlayedCallBackHandler();
