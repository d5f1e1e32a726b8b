public enum EmAutoSendHeroToBattleType
{
    /// <summary>
    /// The later members follow as 2, 3 and 4, and 0 names nothing.
    /// </summary>
    EnterScene = 1, // 进入关卡的时候
    CreateMonster,  // 刷出怪物的时候
    EnemyCloseToEn, // 敌人接近终点
    TimeCountdown   // 倒计时自动上阵
}
