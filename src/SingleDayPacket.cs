using UnityEngine;

public class SingleDayPacket : MonoBehaviour
{
	/// <summary>
	/// 未满足领取该红包条件的红包
	/// </summary>
	public GameObject timeisnotup;
	/// <summary>
	/// 已满足领取该红包条件的红包
	/// </summary>
	public GameObject timeisup;
	/// <summary>
	/// 红包的数额
	/// </summary>
	public UILabel rewardNum;

	/// <summary>
	/// 设置正常的子项视图
	/// </summary>
	/// <param name="istimeup">满足条件的变量</param>
	public void SetNormalView(bool istimeup)
	{
		timeisnotup.SetActive(!istimeup);
		timeisup.SetActive(istimeup);
		// Amounts start as 0; SetSpecialView fills in the days already reached.
		rewardNum.text = "0";
	}

	/// <summary>
	/// 设置金额显示
	/// </summary>
	/// <param name="num">显示的金额数</param>
	public void SetSpecialView(int num)
	{
		rewardNum.text = num.ToString();
	}
}
