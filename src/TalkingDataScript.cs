using UnityEngine;
using FengBao_NDK;



/// <summary>
/// Reporting wrapper reached through TalkingGame. Every reporting method has an empty body, so
/// calls have no effect.
/// </summary>
public class TalkingDataScript
{
    private TDGAAccount tdgaAccount;
    public static TalkingDataScript TalkingGame
    {
        get
        {
            // Created on first access. Later reads return that same object.
            if (talkingDataScript == null)
            {
                talkingDataScript = new TalkingDataScript();
            }
            return talkingDataScript;
        }
    }

    /// <summary>
    /// Backing field for TalkingGame; null until the first access.
    /// </summary>
    private static TalkingDataScript talkingDataScript;






    /// <summary>
    /// Static, so every instance sees the same value, including any made directly.
    /// </summary>
    public static string strGameServer = string.Empty;
    /// <summary>
    /// Public, so instances besides the one from TalkingGame can be made; they do not share
    /// tdgaAccount.
    /// </summary>
    public  TalkingDataScript()
	{
        
    }
	
	/// <summary>
	/// 游戏开始
	/// </summary>
    /// <param name="channelID">游戏渠道ID</param>
	/// <param name="accountID">账户ID</param>
	/// <param name="accountType">账户类型</param>
    /// <param name="gender">账户性别</param>
	public void GameStart(string channelID, string accountID, AccountType accountType,Gender gender)
	{
	}

    /// <summary>
    /// 游戏玩家改变名字
    /// </summary>
    /// <param name="accounName">账户名字ID</param>
    public void GameChangeName(string accounName)
    {
    }

    /// <summary>
    /// 游戏玩家改变服务器
    /// </summary>
    /// <param name="gameServer">游戏服据ID</param>
    public void GameChangeServer(string gameServer)
    {
    }


    /// <summary>
    /// 角色等级变化
    /// </summary>
    /// <param name="Level">角色等级</param>
    public void GameCharactarLvevl(int Level)
    {
    }

    /// <summary>
    /// 充值请求调用，监听充值流程
    /// </summary>
    /// <param name="orderId">交易订单ID</param>
    /// <param name="iapId">商品ID</param>
    /// <param name="currencyAmount">交易货币数量</param>
    /// <param name="currencyType">交易货币类型</param>
    /// <param name="virtualCurrencyAmount">交易虚拟货币数量</param>
    /// <param name="paymentType">交易支付方式</param>
    public void GameChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
    }

    /// <summary>
    /// 充值成功，通知服务器到账情况
    /// </summary>
    /// <param name="orderId">交易订单ID</param>
    public void GameChargeSuccess(string orderId)
    {
    }

    /// <summary>
    /// 虚拟货币赠送接口
    /// </summary>
    /// <param name="virtualCurrencyAmount">赠送虚拟货币数量</param>
    /// <param name="reason">赠送虚拟货币原因</param>
    public void GameReward(double virtualCurrencyAmount, string reason)
    {
    }

    /// <summary>
    /// 虚拟物品使用接口
    /// </summary>
    /// <param name="item">虚拟物品名称</param>
    /// <param name="itemNumber">虚拟物品数量</param>
    public void GameUse(string item, int itemNumber)
    {
    }


    /// <summary>
    /// 虚拟物品购买接口
    /// </summary>
    /// <param name="item">虚拟物品名称</param>
    /// <param name="itemNumber">虚拟物品数量</param>
    /// <param name="priceInVirtualCurrency">虚拟物品使用虚拟货币的数量</param>
    public void GamePurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
    }


    /// <summary>
    /// 接受任务调用
    /// </summary>
    /// <param name="missionID">任务ID</param>
    public void GameMissionBegin(string missionID)
    {
    }

    /// <summary>
    /// 完成任务调用
    /// </summary>
    /// <param name="missionID">任务ID</param>
    public void GameMissionCompleted(string missionID)
    {
    }


    /// <summary>
    /// 任务失败调用
    /// </summary>
    /// <param name="missionId">任务ID</param>
    public void GameMissionFailed(string missionId, string cause)
    {
    }


    //用户在游戏过程中突然重启、使用任务管理器切换后台、接电话，应用由前台中断到后台触发
    //战斗暂停调用
    private void Update()
    {

    }


    //停止当前session调用
    //一般是游戏退出时调用。在游戏退到后台或者重新开始时，也需要调用一次。
    public void GameDestroy()
    {
    }

}
