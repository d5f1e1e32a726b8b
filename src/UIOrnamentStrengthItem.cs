/*
 * Shows one material slot of the strengthen screen and plays its feed animation. Start caches the
 * first sprite under moveToTargetAni, and SetBaseData copies the slot's icon onto it, so the
 * flying image matches the ornament. PlayItemStrengthEffect plays the burst at once and starts the
 * move animation DelayAniPlayTime seconds later through Invoke. Clicks are sent to the handler
 * object given in SetBaseData.
 */
using UnityEngine;

public class UIOrnamentStrengthItem : MonoBehaviour
{
    public const float DelayAniPlayTime = 0.5f;

	public UIIconCtrl suipianImg;
    
    public GameObject addSuiPianImg;
    public GameObject deleteSuiPianImg;

    public UILabel lblEnhanceLev;
    public UILabel lblStarLev;

	public OrnamentDataInfo ornamentData;

	private GameObject handler;

    public MoveToTargetAnimation moveToTargetAni;    //强化特效动画
    public UIParticleEffect strengthEffect;         
    public UIParticleEffect itemMoveEffect; 

    private UISprite moveImg;

    void Start()
    {
        // Inactive children are included, so the sprite is found even while the animation object
        // is hidden.
        UISprite[] tmpAry =  moveToTargetAni.GetComponentsInChildren<UISprite>(true);
        if(tmpAry!=null && tmpAry.Length>0)
        {
            moveImg = tmpAry[0];
        }
    }

    //播放强化特效
    public void PlayItemStrengthEffect()
    {
        if(ornamentData == null)
            return;

        if(strengthEffect!=null)
        {
            strengthEffect.Play();
        }           
        // The move animation is hidden during the delay and shown again by
        // PlayItemStrengthAnimation.
        moveToTargetAni.gameObject.SetActive(false);
        Invoke("PlayItemStrengthAnimation", DelayAniPlayTime);

    }

    private void PlayItemStrengthAnimation()
    {
        if (moveToTargetAni.target != null && moveToTargetAni.moveObject != null)
        {
            moveToTargetAni.gameObject.SetActive(true);
            moveToTargetAni.Play(null);
            // Parents the trail particle to the moving object at its origin, so the particle
            // follows it during the animation.
            itemMoveEffect.transform.parent = moveToTargetAni.moveObject;
            itemMoveEffect.transform.localPosition = Vector3.zero;
            itemMoveEffect.gameObject.SetActive(true);
            itemMoveEffect.Play();  
        }
    }

	public void SetBaseData(OrnamentDataInfo ornament, GameObject Handler)
	{
		ornamentData = ornament;
		handler = Handler;
        // An empty slot shows the add marker and no level labels; a filled slot shows levels and
        // the delete marker.
        lblEnhanceLev.gameObject.SetActive(ornament != null);
        lblStarLev.gameObject.SetActive(ornament != null);
        if (ornament == null)
		{
			suipianImg.SetNone();
            addSuiPianImg.SetActive(true);
            deleteSuiPianImg.SetActive(false);
            suipianImg.qualityBg.gameObject.SetActive(false);
		}
		else
		{
            suipianImg.qualityBg.gameObject.SetActive(true);
			suipianImg.SetOrnamentWithOutName(ornament);
            lblEnhanceLev.text = string.Format("Lv.{0}",ornament.OrnamentBagInfo.lv);
            lblStarLev.text = ornament.OrnamentBagInfo.refinelv.ToString();
            addSuiPianImg.SetActive(false);
            deleteSuiPianImg.SetActive(true);

            // The sprite copy is skipped if Start has not yet cached moveImg.
            if(moveImg!=null && suipianImg.iconImg!=null && suipianImg.iconImg.uiSprite!=null )
            {
                moveImg.atlas = suipianImg.iconImg.uiSprite.atlas;
                moveImg.spriteName = suipianImg.iconImg.uiSprite.spriteName;
            }
		}
	}

	public void OnOpenOrnamentListClicked()
	{
		// Plain SendMessage, so handler must be set by SetBaseData and have a receiver for this
		// name.
		handler.SendMessage("OnOpenOrnamentListClicked", this);
	}

	public void OnDeleteOrnamentClicked()
	{
		if (ornamentData != null)
		{
			handler.SendMessage("OnDeleteOrnamentClicked", this);
		}
	}
}
