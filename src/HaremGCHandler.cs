/// <summary>
/// Keeps HaremDataCenter's harem list and raises data events for the harem screens. The show
/// handler replaces the stored list outright. The interact handler compares the incoming harem's
/// favor with the stored copy to show a gain tip, then raises its event.
/// </summary>
public class HaremGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-
    /// </summary>
    public static void GC_Show_Harem_Info(GC_Show_Harem_Info_Msg msg)
    {
        HaremDataCenter.HaremListdata = msg.harems;
        DynamicDataCenter.ReceiveData(EmDataType.Show_Harem_Info, msg);
    }

    /// <summary>
    /// 游戏GC事件-
    /// </summary>
    public static void GC_Harem_Interact(GC_Harem_Interact_Msg msg)
    {
        // Linear search for the stored harem whose id matches the message. The stored list is not
        // changed here, so the difference is measured against the value kept in HaremListdata.
        for (int i = 0; i < HaremDataCenter.HaremListdata.Count; i++)
        {
            Harem temp = HaremDataCenter.HaremListdata[i];
            if (msg.harems.haremId == temp.haremId)
            {
                // Example: stored favor 40 and incoming favor 55 gives 15, which is shown in the
                // tip. An incoming favor of 40 or lower shows nothing.
                int difvalue = msg.harems.favor -temp.favor;
                if (difvalue > 0)
                {
                    UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Harem_ReceiveFavor"), difvalue), true);
                }
            }
        }
        // The event is raised whether or not a matching harem was found.
        DynamicDataCenter.ReceiveData(EmDataType.Harem_Interact, msg);
    }

    /// <summary>
    /// 游戏GC事件-
    /// </summary>
    public static void GC_Harem_Award(GC_Harem_Award_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.Harem_Award, msg);
    }

    #endregion
}
