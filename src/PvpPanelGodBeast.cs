/*
 * Shows a pet's model and up to five flag icons, and builds the tooltip text that OnClick opens.
 * InitInfo must call SetTexture first, because SetTexture resets strTips to the pet line. Each
 * SetFlag with a known flag then appends a soul line and sets hasSoul; if none did, the no-soul
 * text is appended before a closing newline. A pet ID of 0 or less shows template 1's model greyed
 * out with the no-pet tip.
 */
using UnityEngine;


public class PvpPanelGodBeast : MonoBehaviour
{
    public UITextureCtrl textureCtrl;
    public UIImageCtrl[] imageCtrlFlags;

    public const string LANGUAGE_ID_GODBEAST = "godbeast_tips";
    public const string LANGUAGE_ID_GODBEAST_NO = "godbeast_tips_no";
    public const string LANGUAGE_ID_GODBEAST_SOUL = "godbeast_tips_soul";
    public const string LANGUAGE_ID_NO_SOUL = "role_no_club";

    private UIParticleEffectList particleEffect;
    private bool hasSoul;
    private string strTips;

    public void InitInfo(Pet petData)
    {
	    if (petData != null)
	    {
            // hasSoul is reset on each call so only this pet's flags count.
            hasSoul = false;

		    SetTexture(petData.petid);
		    SetFlag(0, petData.flagid1);
		    SetFlag(1, petData.flagid2);
		    SetFlag(2, petData.flagid3);
		    SetFlag(3, petData.flagid4);
		    SetFlag(4, petData.flagid5);

            if (!hasSoul)
            {
                strTips += StormLocalization.Get(LANGUAGE_ID_NO_SOUL);
            }
            strTips += "\n";
	    }
    }

    public void SetTexture(int petId)
    {
        if (textureCtrl == null)
        {
	        return;
        }

        // The particle list is looked up once from the texture object and cached.
        if (particleEffect == null)
        {
            particleEffect = textureCtrl.GetComponent<UIParticleEffectList>();
	    }

        if (particleEffect != null)
        {
            particleEffect.Init(petId);
	        particleEffect.Play();
	    }

        if (petId > 0)
	    {
            SacredTemplateVO vo = SacredTemplateVODataCenter.GetTemplateVO(petId);
            // The tip is reset here; if no template exists for the ID it stays empty.
            strTips = string.Empty;
		    if (vo != null)
		    {
                string qualityName = MUtils.GetHeroQualityColor(vo.grade) + StormLocalization.Get(vo.sacredNameID) + "[-]";

                // Property values are scaled by 100 before GetPercent and truncated to whole
                // numbers for the tip.
                int attr = (int)StaticDataCenter.GetPercent(vo.propertyValue1 * 100);
                int supAttr = (int)StaticDataCenter.GetPercent(vo.propertyValue2 * 100);
	            strTips = string.Format(StormLocalization.Get(LANGUAGE_ID_GODBEAST), qualityName, attr, supAttr);

                textureCtrl.SetTexture(vo.model);
		    }

            // _IsGray 0 shows the model in colour; the no-pet branch sets 1 to grey it.
            textureCtrl.uiTexture.material.SetFloat("_IsGray", 0);
	    }
	    else
	    {
            strTips = StormLocalization.Get(LANGUAGE_ID_GODBEAST_NO);
            SacredTemplateVO vo = SacredTemplateVODataCenter.GetTemplateVO(1);
		    if (vo != null)
		    {
                textureCtrl.SetTexture(vo.model);
		    }

            textureCtrl.uiTexture.material.SetFloat("_IsGray", 1);
	    }
    }
	
    public void SetFlag(int index, int flagId)
    {
        // Out-of-range slot indexes are ignored, so with fewer than five slots the extra flags are
        // dropped.
        if (index < 0 || index >= imageCtrlFlags.Length)
        {
	        return;
        }

        // Flag ID 0 marks an empty slot: it is hidden and no tip text is added.
        if (flagId == 0)
        {
            imageCtrlFlags[index].gameObject.SetActive(false);
            return;
        }

        FlagTemplateVO vo = FlagTemplateVODataCenter.GetTemplateVO(flagId);
        // An unknown flag ID leaves both the slot and the tip unchanged.
        if (vo != null)
        {
            imageCtrlFlags[index].SetImage(vo.picture);
            imageCtrlFlags[index].gameObject.SetActive(true);

            hasSoul = true;

            string qualityName = MUtils.GetHeroQualityColor(vo.grade) + StormLocalization.Get(vo.flagNameID) + "[-]";
            int allProfit = (int)StaticDataCenter.GetPercent(vo.effectValue * 100);
            string strSoulTip = string.Format(StormLocalization.Get(LANGUAGE_ID_GODBEAST_SOUL), qualityName, allProfit);

            strTips += strSoulTip;
	    }
    }

    public void OnClick()
    {
        Vector3 tipPos;
        if (textureCtrl != null)
        {
            tipPos = textureCtrl.transform.position;
        }
        else
        {
            tipPos = transform.position;
        }

        // The tip panel opens at the model's position, or at this object's position if there is no
        // texture control.
        UIPanelManagerGlobal.instance.OpenPanel("Global/UICommonTipsPanel", strTips, tipPos);
    }
}
