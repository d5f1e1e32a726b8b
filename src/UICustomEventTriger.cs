/*
 * Relays this object's input callbacks to msgReceiver by method name, and turns a release into
 * "OnRelease".
 */
using UnityEngine;

/// <summary>
/// 自定义事件触发器
/// 支持所有定义于EventListener的事件
/// </summary>
public class UICustomEventTriger : MonoBehaviour {

	public GameObject msgReceiver; // 消息接收者

	void OnPress (bool pressed) {
		if (pressed) {
			msgReceiver.SendMessage("OnPress",SendMessageOptions.DontRequireReceiver);
		} else {
			msgReceiver.SendMessage("OnRelease",SendMessageOptions.DontRequireReceiver);
		}
	}
	void OnClick () {
		msgReceiver.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}
	void OnDragStart() {
		msgReceiver.SendMessage("OnDragStart",SendMessageOptions.DontRequireReceiver);
	}
	void OnDragEnd() {
		msgReceiver.SendMessage("OnDragEnd",SendMessageOptions.DontRequireReceiver);
	}
	
	void OnDrag(Vector2 delta)
	{
		// This call uses the default SendMessage option, so Unity reports an error when
		// msgReceiver has no OnDrag, unlike the other relays.
		msgReceiver.SendMessage("OnDrag",delta);
	}
}
