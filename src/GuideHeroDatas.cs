/*
 * Builds hero records on the client from guide templates and caches them in a static list, with at
 * most one entry per hero id. Each record and each of its skills takes the next value of one
 * shared key counter, so keys do not repeat within a run. Lookups scan the list and return null
 * for an id that is absent.
 */
using System.Collections.Generic;

/// <summary>
/// 新手关卡 用于客户端构建分解请求
/// </summary>
public static class GuideHeroDatas
{
    //缓存伙伴数据
    private static List<HeroAttributeBean> heroServerDataList = new List<HeroAttributeBean>();

    //独立key值
    private static int heroKey = 1;
	
    /// <summary>
    /// 构建服务器伙伴数据
    /// </summary>
    /// <param name="heroId"></param>
    public static void CreateHeroServerDataByID(int heroId)
    {
        // An id that is already cached leaves the list unchanged, so repeated calls keep the first
        // record.
        foreach (var hero in heroServerDataList)
        {
            if (hero.heroId==heroId)
            {
                return;
            }
        }

        HeroAttributeBean bean = CreateHeroAttributeBeanFromTemplate(heroId);
        // If either template is missing, nothing is cached, and GetHeroServerData returns null for
        // that id.
        if (bean != null)
            heroServerDataList.Add(bean);
    }

    public static HeroAttributeBean GetHeroServerData(int heroId)
    {
        foreach (var hero in heroServerDataList)
        {
            if (hero.heroId==heroId)
            {
                return hero;
            }
        }

        return null;
    }

    public static HeroAttributeBean CreateHeroAttributeBeanFromTemplate(int heroId)
    {
        HeroAttributeBean ret = new HeroAttributeBean();
        GuideHeroTemplateVO heroTmpl = GuideHeroTemplateVODataCenter.GetTemplateVO(heroId, true);
        HeroSkillTemplateVO heroSkillTmpl = HeroSkillTemplateVODataCenter.GetTemplateVO(heroId, true);

        // Both templates are looked up by the same hero id. If either one is missing, the method
        // returns null before any key is used.
        if (heroTmpl == null || heroSkillTmpl == null)
        {
            return null;
        }

        // The hero takes a key first, then each skill added. With the counter at 1 and skills 1
        // and 2 set, the hero gets 1, the skills get 2 and 3, and the counter ends at 4.
        ret.key = heroKey++;
        ret.heroId = heroTmpl.heroID;
        ret.lv = heroTmpl.lv;
        ret.exp = heroTmpl.exp;
        ret.fightPower = heroTmpl.fightPower;
        ret.traitLv = heroTmpl.traitLv;
        ret.hp = heroTmpl.hp;
        ret.attack = heroTmpl.attack;
        ret.attackSpeed = heroTmpl.attackSpeed;
        ret.armor = heroTmpl.armor;
        ret.magicResistance = heroTmpl.magicResistance;
        ret.hit = heroTmpl.hit;
        ret.dodge = heroTmpl.dodge;
        ret.crit = heroTmpl.crit;
        ret.critDamage = heroTmpl.critDamage;
        ret.tenacity = heroTmpl.tenacity;
        ret.block = heroTmpl.block;
        ret.storm = heroTmpl.storm;
        // These two are not read from the template; they start at 0.
        ret.realDamage = 0;
        ret.realAvoid = 0;

        // skill1 is passed without a check. AddSkill ignores ids of 0 or less, but the key has
        // already been taken from the counter by then.
        AddSkill(ret, heroSkillTmpl.skill1, heroKey++);
        if (heroSkillTmpl.skill2>0)
        {
            AddSkill(ret, heroSkillTmpl.skill2, heroKey++);
        }

        if (heroSkillTmpl.skill3>0)
        {
            AddSkill(ret, heroSkillTmpl.skill3, heroKey++);
        }

        if (heroSkillTmpl.skill4>0)
        {
            AddSkill(ret, heroSkillTmpl.skill4, heroKey++);
        }



        return ret;
    }

    private static void AddSkill(HeroAttributeBean bean, int skillID, int skillKey)
    {
        if (skillID<=0)
        {
            return;
        }

        // The list is created on the first skill added when the bean has none yet.
        if (bean.heroSkillList == null)
        {
            bean.heroSkillList=new List<HeroSkill>();
        }

        HeroSkill skill=new HeroSkill();
        skill.key = skillKey;
        skill.skillId = skillID;
        bean.heroSkillList.Add(skill);
    }

}
