/*
 * Shows one chip slot for ornament composition: its icon, owned count and, when the chip is not in
 * the bag, a grab marker. SetData picks one of three states from the template and bag entry, and
 * in the owned state copies the icon onto the sprite used by the move animation.
 * PlayItemComposeEffect plays the burst and starts the move animation after DelayAniPlayTime.
 * OnClicked opens the chip detail panel for an owned chip, and the pick panel's player chooser
 * otherwise.
 */
using UnityEngine;

//装备碎片合成小组件
public class UIOrnamentSuiPianItem : MonoBehaviour {

    public const float DelayAniPlayTime = 0.25f;

	public UIIconCtrl suipianImg;
    public GameObject qiangDuoImg;

    public MoveToTargetAnimation moveToTargetAni;       //合成特效动画
    public UIParticleEffect composeEffect;  

	[HideInInspector]
	public OrnamentsTemplateVO ornamentTempVO;
	[HideInInspector]
	public OrnamentChipsDataInfo chipsData;

    private UISprite moveImg;
    
    //播放合成特效
    public void PlayItemComposeEffect()
    {
        if(composeEffect!=null)
        {
            composeEffect.Play();
        }    
        // Hidden during the delay; PlayItemComposeAnimation shows it again.
        moveToTargetAni.gameObject.SetActive( false );
        Invoke("PlayItemComposeAnimation", DelayAniPlayTime);
    }
    
    private void PlayItemComposeAnimation()
    {        
        // The object is shown even when no target or move object is set; only Play is skipped
        // then.
        moveToTargetAni.gameObject.SetActive(true);

        if (moveToTargetAni.target != null && moveToTargetAni.moveObject != null)
        {
            moveToTargetAni.Play(null);
        }  
    }

	public void SetData(OrnamentsTemplateVO chipsTemp, OrnamentChipsDataInfo serverInfo)
	{
		ornamentTempVO = chipsTemp;
		chipsData = serverInfo;
		// A null template hides the whole slot, which is how the collection hides unused slots.
		if (chipsTemp == null)
		{
			this.gameObject.SetActive(false);
		}
		else
		{
			this.gameObject.SetActive(true);
			// No bag entry: the template icon, the grab marker and a count of 0 in a warning color
			// tag.
			if (serverInfo == null)
			{
				suipianImg.SetOrnamentChipTempVO(ornamentTempVO);
                qiangDuoImg.SetActive(true);
                suipianImg.lblNumber.gameObject.SetActive(true);
                suipianImg.lblNumber.text = string.Format("[ff1f00]{0}[-]", 0);
			}
			else
			{
				suipianImg.SetOrnamentChips(chipsData);
                qiangDuoImg.SetActive(false);
                suipianImg.lblNumber.gameObject.SetActive(true);
                // The count color tag depends on whether the owned count is above zero.
                suipianImg.lblNumber.text = (chipsData.OrnamentChipsInfo.count > 0 ? "[ffffff]" : "[ff1f00]") + chipsData.OrnamentChipsInfo.count + "[-]";
                // moveImg is only cached in this owned branch, so the move animation shows the
                // icon last set here.
                UISprite[] tmpAry =  moveToTargetAni.GetComponentsInChildren<UISprite>(true);
                if(tmpAry!=null && tmpAry.Length>0)
                {
                    moveImg = tmpAry[0];
                }

                if(moveImg!=null && suipianImg.iconImg!=null && suipianImg.iconImg.uiSprite!=null )
                {
                    moveImg.atlas = suipianImg.iconImg.uiSprite.atlas;
                    moveImg.spriteName = suipianImg.iconImg.uiSprite.spriteName;
                }      
			}
		}
	}

	public void OnClicked()
	{
		if (chipsData != null)
		{
			UIPanelManagerGlobal.instance.OpenPanel("Global/OrnamentDetailPanel", OrnamentDetailPanel.OrnamentChips, ornamentTempVO);
		}
		else if (ornamentTempVO != null)
		{
			// Assumes the pick panel is open; the result is used without a null check.
			UIOrnamentPickPanel mainPanel = UIPanelManagerLocal.instance.GetPanelCtrl<UIOrnamentPickPanel>("City/OrnamentPickPanel");
			mainPanel.OpenChoosePlayerPanel(ornamentTempVO);
		}
	}


}
