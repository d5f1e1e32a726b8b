/*
 * Shows a list of roles from which one ornament chip can be taken. OnOpen records the chip
 * template, empties the grid and asks the server for a role list with flag 0. UpdateGridUI
 * receives the reply, wraps each RoleInfo together with that chip template, sorts the rows, and
 * pins the guide mount point to the first row's grab button. The refresh button asks again with
 * flag 1 and starts a ten-second cooldown, which Update counts down in real time.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIOrnamentPickChoosePlayerPanel : MonoBehaviour 
{
	public UISuperGrid grid;
	public GameObject prefabPlayerListItem;
	public UILabel lblConsumeJingLi;
	public UILabel lblChangeCD;
	public GuideMountPointCtrl grabMountPoint;
	/// <summary>
	/// Seconds left on the refresh cooldown. -1 means no cooldown is running; any value above zero
	/// makes OnBtnHuanYiPiClicked refuse and show a tip.
	/// </summary>
	private float freeCDTime = -1f;
	private float beginCDTime;
	public OrnamentsTemplateVO curOrnamentChipsTemVO;
	
    private List<OrnamentRoleInfoItemData> dataList = new List<OrnamentRoleInfoItemData>();
    private GC_Grab_RoleInfoList_Msg roleInfoList;
	/// <summary>
	/// Static, so it is shared by every instance; OnOpen resets it to false on each open.
	/// </summary>
	public static bool isGoingToPvp = false;
	
	public void OnOpen(OrnamentsTemplateVO info)
	{
		isGoingToPvp = false;
		gameObject.SetActive(true);
		grabMountPoint.gameObject.SetActive(false);
		curOrnamentChipsTemVO = info;
		dataList.Clear();
		// Binding the empty list first removes rows left from a previous chip while the server
		// reply for the new one is pending.
		grid.SetInfoList<OrnamentRoleInfoItemData>(dataList, prefabPlayerListItem, false, false);
		OrnamentCGMessage.CG_Grab_RoleList(curOrnamentChipsTemVO.ornamentsID, 0);
	}
	
    public void Close()
	{
        gameObject.SetActive(false);
		if(grabMountPoint != null)
		{
			grabMountPoint.gameObject.SetActive(false);
		}
	}
	
	public void OnClose()
	{
		UIOrnamentPickPanel.instance.OpenOrnamentSuiPianPanel(null);
	}
	
    public void UpdateGridUI(GC_Grab_RoleInfoList_Msg msg)
    {
        roleInfoList = msg;
		lblConsumeJingLi.text = StaticDataCenter.GetConstVO().energyConsumption.ToString();
        List<RoleInfo> infoList = roleInfoList.grabRoleInfoList;
        dataList.Clear();
        if (infoList != null)
        {
            foreach (RoleInfo item in infoList)
            {
                OrnamentRoleInfoItemData dataInfo = new OrnamentRoleInfoItemData();
                dataInfo.data = item;
                dataInfo.ornamentChipsTemVO = curOrnamentChipsTemVO;
                dataList.Add(dataInfo);
            }
        }
		Rank(ref dataList);
        grid.SetInfoList<OrnamentRoleInfoItemData>(dataList, prefabPlayerListItem, false, true);
		grid.SetCallBackFunction(this.gameObject);
		// The mount point is shown only when at least one row exists; with an empty reply it stays
		// hidden, as OnOpen left it.
		if(dataList.Count > 0)
		{
			UIOrnamentPlayerItemCtrl firstItem = grid.itemObjList[0].GetComponent<UIOrnamentPlayerItemCtrl>();
			this.grabMountPoint.bindOjbect = firstItem.btnQiangDuo.gameObject;
			this.grabMountPoint.transform.position = this.grabMountPoint.bindOjbect.transform.position;
			this.grabMountPoint.gameObject.SetActive(true);
		}
    }
	
	private void Rank(ref List<OrnamentRoleInfoItemData> dataList)
	{
		if(dataList == null || dataList.Count == 0)
		{
			return;
		}
		
		MUtils.QuickSort(dataList, 0, dataList.Count - 1);
	}
	
	public void ShowQiangDuoResult(GC_Grab_Result_Msg msg)
	{
	}
	
	public void OnBtnHuanYiPiClicked()
	{
		if(freeCDTime > 0)
		{
			UIPopTipsManager.PopText("尚未冷却，等一等");
			return;
		}
		
		if(curOrnamentChipsTemVO != null)
		{
			OrnamentCGMessage.CG_Grab_RoleList(curOrnamentChipsTemVO.ornamentsID, 1);
			freeCDTime = 10.0f;
			beginCDTime = Time.realtimeSinceStartup;
		}
	}
	
	private void Update()
	{
		if(freeCDTime > 0)
		{
			// Subtracts the real time since the previous frame, then moves the reference forward.
			// For example, 10 s minus a 0.5 s frame leaves 9.5 s. realtimeSinceStartup is not
			// affected by timeScale.
			freeCDTime -= (Time.realtimeSinceStartup - beginCDTime);
			beginCDTime = Time.realtimeSinceStartup;
			lblChangeCD.text = MUtils.GetTimeString(freeCDTime);
			if(freeCDTime < 0)
			{
				lblChangeCD.text = "换一批";
				freeCDTime = -1f;
			}
		}
	}
}
