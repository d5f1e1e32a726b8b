/// <summary>
/// Static store for the club dice game: the player's counters and current roll, and today's best
/// player. Rolls, changes and settlements also drive the open dice panel.
/// </summary>
public class ClubShakeDiceDataCenter
{
    /// <summary>
    /// Starts as an empty message so counters can be read before the server sends any.
    /// SetShakeDiceInfo and RemoveAllData replace the object, while the update methods change its
    /// fields.
    /// </summary>
    public static GC_Club_Enter_Dice_Msg shakeDiceData = new GC_Club_Enter_Dice_Msg();
    public static GC_Club_Dice_Best_Msg shakeDiceBestPlayerData = null;

    /// <summary>
    /// Heads of the roll before the last change, so the panel can animate the gained ones.
    /// </summary>
    public static int preShakeDiceCount = 0;

    /// <summary>
    /// Stores the message object itself, then notifies listeners of ShakeData.
    /// </summary>
    public static void SetShakeDiceInfo(GC_Club_Enter_Dice_Msg msg)
    {
        shakeDiceData = msg;
        DynamicDataCenter.ReceiveData(EmDataType.ShakeData);
    }

    public static void SetShakeDiceBestPlayerInfo(GC_Club_Dice_Best_Msg msg)
    {
        shakeDiceBestPlayerData = msg;
        DynamicDataCenter.ReceiveData(EmDataType.ShakeBestPlayer);
    }

    /// <summary>
    /// A new roll resets preShakeDiceCount to 0, so the panel shows the roll with no earlier count
    /// to compare against.
    /// </summary>
    public static void UpdateShakeOneTimesInfo(GC_Club_Start_Dice_Msg msg)
    {
        shakeDiceData.gameStatus = msg.gameStatus;
        shakeDiceData.gameTimes = msg.gameTimes;
        shakeDiceData.imageCount = msg.imageCount;
        preShakeDiceCount = 0;
        DynamicDataCenter.ReceiveData(EmDataType.ShakeData);
        if (IsPanelActive())
            UIClubShakeCubePanel.Instance.ShowShakeResultBegin(false, false);
    }

    public static void UpdateChangeOneTimesInfo(GC_Club_Change_Dice_Msg msg)
    {
        // This has to run before imageCount is overwritten: with 2 before and 4 after a change,
        // preShakeDiceCount becomes 2 and imageCount becomes 4.
        preShakeDiceCount = shakeDiceData.imageCount;
        shakeDiceData.changeShakeTimes = msg.changeShakeTimes;
        shakeDiceData.payChangeShakeTimes = msg.payChangeShakeTimes;
        shakeDiceData.imageCount = msg.imageCount;
        // Listeners are notified before the panel animates, and the panel is touched only while
        // IsPanelActive holds.
        DynamicDataCenter.ReceiveData(EmDataType.ShakeData);
        if (IsPanelActive())
            UIClubShakeCubePanel.Instance.ShowShakeResultBegin(true, false);
    }

    public static void UpdateCompleteOneTimesInfo(GC_Club_Accounts_Dice_Msg msg)
    {
        shakeDiceData.gameStatus = msg.gameStatus;
        shakeDiceData.imageCount = msg.imageCount;
        preShakeDiceCount = 0;
        DynamicDataCenter.ReceiveData(EmDataType.ShakeData);
        if (IsPanelActive())
            UIClubShakeCubePanel.Instance.ShowShakeResultEnd();
    }

    private static bool IsPanelActive()
    {
        return UIClubShakeCubePanel.Instance != null && UIClubShakeCubePanel.Instance.isUIActive;
    }

    /// <summary>
    /// Returns the fields to their startup state and asks DynamicDataCenter to drop both data types
    /// along with their callbacks.
    /// </summary>
    public static void RemoveAllData()
    {
        shakeDiceData = new GC_Club_Enter_Dice_Msg();
        shakeDiceBestPlayerData = null;
        preShakeDiceCount = 0;

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ShakeData);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ShakeBestPlayer);
    }
}
