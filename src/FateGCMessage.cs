/*
 * Receives one message, ID 11100. Its handler decodes the message from the reader and forwards it
 * to FateGCHandler only when ShowGCMessageError returns false for its feedback.
 */
using UnityEngine;

public class FateGCMessage : GCMessage
{

    protected override void CollectObservers()
    {
        Register(11100, GC_Update_HeroFate_Info);
    }
    /// <summary>
    /// 更新侠缘信息 11100
    /// </summary> 
    public void GC_Update_HeroFate_Info(MsgReader reader)
    {
        GC_Update_HeroFate_Info_Msg msg = new GC_Update_HeroFate_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            FateGCHandler.GC_Update_HeroFate_Info(msg);
        }
    }

}
