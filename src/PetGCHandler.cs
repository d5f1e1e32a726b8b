/// <summary>
/// Stores pet info and upgrade data in PetDataCenter. Dress change and unlock replies do not read
/// their message and instead send a new pet info request.
/// </summary>
public class PetGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-宠物信息
    /// </summary>
    public static void GC_Show_Pet_Info(GC_Show_Pet_Info_Msg msg)
    {
        PetDataCenter.OnPetReceived(msg);
    }

    /// <summary>
    /// 游戏GC事件-归元提升信息
    /// </summary>
    public static void GC_Pet_Up(GC_Pet_Up_Msg msg)
    {
        PetDataCenter.OnPetUpDataReceived(msg);
    }

    /// <summary>
    /// 游戏GC事件-幻化信息
    /// </summary>
    public static void GC_Pet_Change_Dress(GC_Pet_Change_Dress_Msg msg)
    {
        // The pet info is requested again rather than patched from this message, with true passed
        // through as given.
        PetCGMessage.CG_Show_Pet_Info(true);
    }

    /// <summary>
    /// 游戏GC事件-解锁幻化信息
    /// </summary>
    public static void GC_Pet_Unlock_Dress(GC_Pet_Unlock_Dress_Msg msg)
    {
        PetCGMessage.CG_Show_Pet_Info(true);
    }

    #endregion
}
