/// <summary>
/// HeroTemplateVO.reincarnation.
/// </summary>
public enum HeroReincarnationType
{
    NoReincarnation = 0,
    HaveReincarnation = 1,
}
