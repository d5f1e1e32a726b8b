// Stand-in for the device: the app's Java side and the SDKs in it, answering the game as they do, through a message to
// the Main object the frame after the game's call. WeChat reports each link message sent (ONSendWeiXinMessageSuccesCallback,
// as after a share). On a channel's build (the player's --channel N) the device reports channel N, the number Main keeps
// from AndroidIntraction.getPlatformType, once a role is in the game (the channel's sign-in SDK has no device here, so
// the login goes through the login server first), and the Juhe channel's (23) payment SDK answers each payment the game
// asks of it unpaid (its Pay callback: cancelled).
using UnityEngine;

public class Device
{
    public int Channel;
    bool linkSent;
    int payments;

    public Device() => AndroidJavaClass.JavaSide = Called;

    void Called(string javaClass, string method, object[] args)
    {
        if (javaClass.EndsWith(".WeiXinUtil") && method == "SendLinkMessage") linkSent = true;
    }

    // After each frame, before the person acts.
    public void Step()
    {
        if (linkSent)
        {
            linkSent = false;
            Main.GetInstance().SendMessage("ONSendWeiXinMessageSuccesCallback");
        }
        if (Channel == 0) return;
        Main.platformType = Main.curState > GameState.GS_LOGIN ? Channel : 0;
        // The game asks the channel's SDK to pay once its order is made.
        int asked = RechargeManager.GetInstance()?.orderNumLst?.Count ?? 0;
        if (asked > payments && Channel == PlatformType.PTT_JUHESDK)
            Main.GetInstance().SendMessage("OnJuheGameSdkCallback", "{\"callbackType\":\"Pay\",\"code\":0,\"data\":\"cancelled\"}");
        payments = asked;
    }
}
