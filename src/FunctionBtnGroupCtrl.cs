/*
 * Lays out a group of FunctionBtnCtrl buttons in rows and keeps their availability and visibility
 * flags in step with game data. SetBtnStatusWithOpenedFunctionData recomputes every button's flags
 * and EnableBtn changes one; both then call Reposition, which places enabled buttons row by row
 * from _startPos and activates the shown ones. Flod sends shown buttons flying to flodTarget,
 * where they are hidden on arrival; unfolding runs Reposition(true) so they fly back to their
 * slots. In edit mode every button counts as enabled and shown, so the layout can be previewed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 挂在最左边的主城功能区域道具上
/// </summary>
[ExecuteInEditMode]
public class FunctionBtnGroupCtrl : MonoBehaviour 
{
    public EmFuncionBtnArrangeMethod arrangeMethod; //排列方法
    public float btnGap; //按钮间的横向间隔
    public float lineGap; //行间的纵向间隔
    public float btnWidth; //按钮像素宽度（用于计算位置）
    public float btnHeight; //按钮像素高度（用于计算位置）
    public Vector3 _startPos; //布局起始点，以此点为坐标（0，0，0）进行布局

    public List<FunctionBtnCtrl> funcBtnList = new List<FunctionBtnCtrl>();
    /// <summary>
    /// Button count per row; Reposition needs an entry for every row it reaches, indexed by row
    /// number.
    /// </summary>
    public List<int> arrangementDesign = new List<int>(); //排列设计，每一行放几个按钮
    public Transform flodTarget; //折叠的目标点

    [HideInInspector]
    public bool isFloded = false; //本组是否折叠
    /// <summary>
    /// 功能按钮重新排序
    /// </summary>
    /// <param name="unFloding">是否是展开动作引起的排序，如果是的话，显示的按钮会走动画</param>
    public void Reposition(bool unFloding = false)
    {
        int line = 0; //当前行数
        int lineBtnCnt = 0; //当前行已排列按钮数
        float offsetX = btnGap + btnWidth;
        float offsetY = lineGap + btnHeight;
        // Half a button, so targetPos is a button centre with the first button's corner at
        // _startPos.
        Vector3 offset = new Vector3(btnWidth * 0.5f, btnHeight * 0.5f, 0f);

        switch (arrangeMethod)
        {
            case EmFuncionBtnArrangeMethod.LeftRightAndTopBottom:
                offsetY = -offsetY;
                offset.y = -offset.y;
                break;
            case EmFuncionBtnArrangeMethod.LeftRightAndBottomTop:
                break;
            case EmFuncionBtnArrangeMethod.RightLeftAndTopBottom:
                offsetX = -offsetX;
                offsetY = -offsetY;
                offset.x = -offset.x;
                offset.y = -offset.y;
                break;
            case EmFuncionBtnArrangeMethod.RightLeftAndBottomTop:   //这个布局是右往左排列，从下面的最右一个开始
                offsetX = -offsetX;
                offset.x = -offset.x;
                break;
        }

        // Example for LeftRightAndBottomTop with width and height 100, gaps of 10 and
        // arrangementDesign [3,2]: the centres are (50,50), (160,50) and (270,50), and the fourth
        // enabled button starts row two at (50,160).
        offset += _startPos; //从起始点开始布局

        //计算排列后每个按键的位置
        Vector3 targetPos = offset;

        bool isEnabled = false;
        bool isShowed = false;
        for(int i = 0; i < funcBtnList.Count; i++)
        {
            FunctionBtnCtrl btn = funcBtnList[i];
            if (Application.isPlaying)
            {
                // Disabled buttons take no slot, but a button that is enabled and not shown still
                // reserves its position while inactive.
                isEnabled = btn.isFunctionEnabled || btn.isAlwaysShow;
                isShowed = btn.isShowed || btn.isAlwaysShow;
            }
            else {
                isEnabled = true;
                isShowed = true;
            }
            
            if (isEnabled)
            {
                if (unFloding && isShowed)
                {
                    // When unfolding, shown buttons fly from the fold point to their slots and are
                    // activated now so the flight is visible.
                    btn.FlyTo(targetPos, true);
                    btn.gameObject.SetActive(true);
                }
                else
                {
                    btn.transform.localPosition = targetPos;
                    btn.gameObject.SetActive(isShowed);
                }
                targetPos.x += offsetX; //往横方向排
                lineBtnCnt++;

                // A row wraps after arrangementDesign[line] buttons: x returns to the first column
                // and y steps by offsetY.
                if (lineBtnCnt >= arrangementDesign[line])
                {     //如果本行已排列按钮数大于该行的设计按钮数量，则换行
                    line++;
                    lineBtnCnt = 0;
                    targetPos.x = offset.x;
                    targetPos.y += offsetY; //往纵方向排，初始位置为该行的起始位置
                }
            }
            else {
                btn.gameObject.SetActive(false);
            }
        }
    }

    //显示或隐藏指定的按钮。注意，该显示与否受isFunctionEnabled的影响
    public bool ShowBtn(int functionID, bool bShow)
    {
        foreach (FunctionBtnCtrl btn in funcBtnList)
        {
            if (btn.functionID == functionID)
            {
                // Only enabled buttons change. The return value is true whenever the ID is found,
                // whether or not anything changed, and false when no button has that ID.
                if (btn.isShowed != bShow && btn.isFunctionEnabled)
                {
                    btn.gameObject.SetActive(bShow);
					btn.isShowed = bShow;
                }
                return true;
            }
        }
        return false;
    }

    //Enable或Disable指定的按钮，并决定相应按钮是否显示
    public bool EnableBtn(int functionID, bool bEnable, bool bShow)
    {
        foreach (FunctionBtnCtrl btn in funcBtnList)
        {
            if (btn.functionID == functionID)
            {
                //function off
                if (FunctionOpenMgr.CheckFunctionOffByGM(functionID))
                {
                    // A function switched off by GM only loses isShowed here; Reposition is not
                    // called, so the layout catches up on the next call.
                    btn.isShowed = false;
                }
                else
                {
                    // Always-shown buttons and requests that match the current state are ignored;
                    // otherwise the layout is rebuilt immediately.
                    if (btn.isFunctionEnabled != bEnable && !btn.isAlwaysShow)
                    {
                        btn.isFunctionEnabled = bEnable;
                        if (!enabled)
                        {
                            btn.isShowed = false;
                        }
                        else
                        {
                            btn.isShowed = bShow;
                        }

                        Reposition();
                    }
                }
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 根据已开启功能的数据设置按钮可用状态
    /// 一般每次打开主城的时候调用即可
    /// </summary>
    public void SetBtnStatusWithOpenedFunctionData()
    {
        foreach (FunctionBtnCtrl btn in funcBtnList)
        {
            if (FunctionOpenMgr.CheckFunctionOffByGM(btn.functionID))
            {
                btn.isShowed = false;
            }
            else
            {
                // Always-shown buttons keep their flags, although the GM check above can still
                // clear their isShowed.
                if (btn.isAlwaysShow)    //常驻按钮的跳过不处理
                    continue;

                bool isEnabled = btn.IsEnabled();
                btn.isFunctionEnabled = isEnabled;
                btn.isShowed = isEnabled;
                
                //检测功能开启等级
                if (btn.functionID > 0 && isEnabled)
                {
                    // If the template sets a show level, the button is enabled and shown only once
                    // the role level reaches it; for example, level 19 with functionShowLv 20
                    // keeps it hidden.
                    NewFunctionTemplateVO data = NewFunctionTemplateVODataCenter.GetTemplateVO(btn.functionID, false);
                    if (data != null && data.functionShowLv > 0)
                    {
                        btn.isFunctionEnabled = RoleDataCenter.roleInfoData.roleInfoBean.lv >= data.functionShowLv;
                        btn.isShowed = btn.isFunctionEnabled;
                    }
                }
            }
        }
        // One layout pass after all flags are set.
        Reposition();
    }

    /// <summary>
    /// 根据functionID获取按钮
    /// </summary>
    /// <param name="functionID"></param>
    /// <returns></returns>
    public FunctionBtnCtrl GetFunctionBtn(int functionID)
    {
        foreach(FunctionBtnCtrl btn in funcBtnList)
        {
            if (btn.functionID == functionID)
            {
                return btn;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据按钮名称获取按钮
    /// </summary>
    /// <param name="btnName"></param>
    /// <returns></returns>
    public FunctionBtnCtrl GetFunctionBtnByName(EmFunctionBtnName btnName)
    {
        foreach(FunctionBtnCtrl btn in funcBtnList)
        {
            if(btn.btnName == btnName)
            {
                return btn;
            }
        }
        return null;
    }

    /// <summary>
    ///  本组功能键是否处于折叠状态
    /// </summary>
    /// <param name="bFlod"></param>
    public void Flod(bool bFlod)
    {
        // Requests for the current state do nothing, so a repeated unfold does not rerun the
        // fly-in.
        if ((bFlod && isFloded == true) || (!bFlod && isFloded == false)) return;

        if (bFlod)
        {
            foreach (FunctionBtnCtrl btn in funcBtnList)
            {
                if (btn.isShowed)
                {
                    // Buttons that are not shown stay where they are; flown buttons become
                    // inactive on arrival.
                    btn.FlyTo(flodTarget.localPosition, false);
                }
            }
            isFloded = true;
        }
        else 
        {
            isFloded = false;
            Reposition(true);
        }
    }
}
