public enum ESliderType
{
    /// <summary>
    /// Values are explicit, 1 to 8, and 0 names no slider.
    /// </summary>
    SliderHeroHp = 1,       // 己方英魂血量
    SliderEnemyHp = 2,      // 敌方英魂血量
    SliderReborn = 3,
    SliderEndPointHp = 4,   // 血量界面
    SliderBossHp = 5,       // Boss血量界面

    SliderHeroCastSkill = 6,// 释放技能计时蓝条（己方）
    SliderEnemyCastSkill = 7,// 释放技能计时蓝条（敌方）
    SliderBossCastSkill = 8, // 释放技能计时蓝条（Boss）
}
