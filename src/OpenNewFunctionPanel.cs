/*
 * Shows the newly unlocked function tip from the beginner's guide. On click it plays a guiding
 * effect: a point flying from the origin to the function button followed by a button highlight or,
 * when no button exists, a building glint. Update advances whichever effect is active and reports
 * completion to BeginnersGuideLogic. The static instance is set only while the panel is open.
 */
using UnityEngine;




public class OpenNewFunctionPanel : UIPanelCtrlBase 
{
    public static OpenNewFunctionPanel instance = null;
    public GameObject bg;
    public GameObject ctrlRoot;
    public UIImageCtrl iconCtrl = null;
    public UILabel funcName = null;
    public UILabel funcDesc = null;
    public Transform movingPointEffect;
    public Transform newFunctionBtnEffect;
    public IrregularObjectBorderGlint buildingGlintEffect;


    public float pointMoveTime = 2;
    public float btnEffectTime = 1;
    public float buildingUnlockEffectTime = 1;

    private enum EmMyEffectStatus
    {
        None,
        MovePoint,
        BtnEffect,
        BuildingUnlockEffect,
    };

    /// <summary>
    /// Effect state machine: MovePoint leads to BtnEffect and then None, while BuildingUnlockEffect
    /// leads straight to None.
    /// </summary>
    private EmMyEffectStatus myStatus = EmMyEffectStatus.None;
    private int functionID = 0;
	private float timer = 0;
    private Vector3 targetPosition = Vector3.zero;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        ShowNewFunctionTip();
    }

    protected override void _OnClose()
    {
        instance = null;
    }

    /// <summary>
    /// Deferred close: after CloseDeferly, CloseClick runs on the third Update.
    /// </summary>
    bool delayClose = false;
    int delayCloseFrameCounter = 0;

    void Update()
    {
        if (delayClose)
        {
            delayCloseFrameCounter++;
            
            if (delayCloseFrameCounter >= 3)
            {   
                CloseClick();
                delayClose = false;
            }
        }


		switch (myStatus)
		{
		case EmMyEffectStatus.None:
			break;
		case EmMyEffectStatus.MovePoint:
			timer -= Time.deltaTime;
            // timer counts down from pointMoveTime, so the lerp factor rises from 0 to 1. For
            // example, with pointMoveTime 2 and 0.5 seconds left, the point is 75% of the way
            // there.
            movingPointEffect.position = Vector3.Lerp(Vector3.zero, targetPosition, 1 - timer / pointMoveTime);
			if (timer <= 0)
			{
				movingPointEffect.gameObject.SetActive(false);
                newFunctionBtnEffect.position = targetPosition;
				newFunctionBtnEffect.gameObject.SetActive(true);
				myStatus = EmMyEffectStatus.BtnEffect;
				// timer is reused, now counting up toward btnEffectTime.
				timer = 0;
			}
			break;
		case EmMyEffectStatus.BtnEffect:
			timer += Time.deltaTime;
			if (timer >= btnEffectTime)
			{
				newFunctionBtnEffect.gameObject.SetActive(false);
				myStatus = EmMyEffectStatus.None;
                // The guide is told the tip is finished only after the button effect ends.
                BeginnersGuideLogic.OnNewFunctionTipFinished();


			}
			break;

        case EmMyEffectStatus.BuildingUnlockEffect:

            timer += Time.deltaTime;
            if (timer >= buildingUnlockEffectTime)
            {

                myStatus = EmMyEffectStatus.None;
                BeginnersGuideLogic.OnNewFunctionTipFinished();

            }


            break;

		}
    }

	private void ShowNewFunctionTip()
    {
        bg.SetActive(true);
        ctrlRoot.SetActive(true);
        NewFunctionTemplateVO vo = BeginnersGuideLogic.GetCurNewFunctionTip();
        if (vo == null)
        {
            Debug.LogError("has no new function tip to show");
            return;
        }

        funcName.text = StormLocalization.Get(vo.functionNameLang);
        funcDesc.text = StormLocalization.Get(vo.desID);
        iconCtrl.SetImage(vo.picture);
        functionID = vo.ID;

        // The button and building are unlocked as soon as the tip is shown, before the player
        // clicks.
        MainCityUIPanel.instance.EnableFunctionBtn(functionID);
        SceneUIPanel.instance.UnlockBuilding(functionID);
    }

    public void CloseDeferly()
    {
        delayClose = true;
        delayCloseFrameCounter = 0;
    }

    public void OnClick()
    {
        bg.SetActive(false);
        ctrlRoot.SetActive(false);

        // Clicks while an effect is running only hide the panel and do not restart the effect.
        if (myStatus != EmMyEffectStatus.None)
        {
            return;
        }

        //切换场景时，找不到按钮情况
        FunctionBtnCtrl btn = MainCityUIPanel.instance.GetFunctionBtn(functionID);
        if (btn == null)
        {
            // If the glint cannot play, timer starts at the full duration, so the next Update
            // finishes at once.
            if (buildingGlintEffect.Play(functionID))
            {
                timer = 0;
            }
            else
            {
                timer = buildingUnlockEffectTime;
            }
            myStatus = EmMyEffectStatus.BuildingUnlockEffect;
            return;
            
        }
        
        timer = pointMoveTime;
        myStatus = EmMyEffectStatus.MovePoint;
        // Reset to the origin so it matches the lerp start used in Update.
        movingPointEffect.transform.position = Vector3.zero;
        movingPointEffect.gameObject.SetActive(true);
        //特效节点的位置
        targetPosition = btn.transform.position;
    }
}
