/*
 * Relays press, click and drag events received on the tip container to msgReceiver as the
 * OnClickArea* messages that GuidePointerCtrl handles. The pressed flag picks the message, and the
 * drag delta is passed along; these SendMessage calls require a receiver.
 */
using UnityEngine;

// 指引文字所在的容器 增加鼠标响应事件 
public class GuideUIEventTrigger : MonoBehaviour
{
    public GameObject msgReceiver;

    private void OnPress(bool pressed )
    {
        if (pressed)
        {
            msgReceiver.SendMessage("OnClickAreaPress");
        }
        else
        {
            msgReceiver.SendMessage("OnClickAreaRelease");
        }
    }

    private void OnClick()
    {
        msgReceiver.SendMessage("OnClickAreaClick");
    }

    private void OnDragStart()
    {
        msgReceiver.SendMessage("OnClickAreaDragStart");
    }

    private void OnDragEnd()
    {
        msgReceiver.SendMessage("OnClickAreaDragEnd");
    }

    private void OnDrag( Vector2 delta )
    {
        msgReceiver.SendMessage("OnClickAreaDrag", delta);
    }
}
