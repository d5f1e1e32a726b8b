/// <summary>
/// Grid item that shows one tower hero: its portrait, an optional tag label and the build cost from
/// the hero template. SetInfo clears the selection first. It then stops early, leaving earlier
/// labels unchanged, when the data is not a TowerHeroData or the hero template is missing.
/// </summary>
public class UIHeroTowerOnItem : UISuperGridItemCtrl
{
	public HeroPortraitCtrl heroPortiait;

	public TowerHeroData towerHeroData;

	public UISprite select;

	public UILabel tuijianLabel;

	public UILabel costLabel;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		// The as cast yields null for any other data type.
		towerHeroData = (data.mDataBase as TowerHeroData);
		SetSelect(false);
		if (towerHeroData == null)
		{
			return;
		}
		HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(towerHeroData.heroBean.heroId);
		if (heroTemplate == null)
		{
			return;
		}
		heroPortiait.SetPortrait(towerHeroData.heroBean.heroId, towerHeroData.heroBean.traitLv, towerHeroData.heroName);
		if (tuijianLabel != null)
		{
			// When a hero has both flags, the shousha tag takes precedence over the tuijian tag.
			if (towerHeroData.isShouSha)
			{
				tuijianLabel.text = StormLocalization.Get("hero_shousha");
				tuijianLabel.gameObject.SetActive(true);
			}
			else if (towerHeroData.isTuiJian)
			{
				tuijianLabel.text = StormLocalization.Get("hero_tuijian");
				tuijianLabel.gameObject.SetActive(true);
			}
			else
			{
				tuijianLabel.gameObject.SetActive(false);
			}
		}
		costLabel.text = heroTemplate.buildRes.ToString();
	}

	public void SetSelect(bool isSelect)
	{
		if (select != null)
		{
			select.gameObject.SetActive(isSelect);
		}
	}
}
