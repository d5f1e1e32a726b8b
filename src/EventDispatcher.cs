/*
 * Keyed callback registry that also keeps the last arguments dispatched under each event name. A
 * listener registered late is called at once with those arguments, or with null if none were sent.
 * DispatchEvent records the arguments even when no one is listening.
 */
using System.Collections.Generic;

	
public class EventDispatcher
{
		public delegate void DelegateFunc (params object[] paras);

		private Dictionary<string, DelegateFunc> delegateDic = new Dictionary<string, DelegateFunc> ();
		private Dictionary<string, object[]> dataDic = new Dictionary<string, object[]> ();
		public void RegisterEvent (string eventType, DelegateFunc callbackFunc)
		{
				if (string.IsNullOrEmpty (eventType) || callbackFunc == null)
						return;
				if (delegateDic.ContainsKey (eventType)) {
						// Delegates combine, so registering the same callback twice makes it run
						// twice on each dispatch.
						delegateDic [eventType] += callbackFunc;
				} else {
						delegateDic.Add (eventType, callbackFunc);
				}
				if (dataDic.ContainsKey (eventType)) {
						callbackFunc (dataDic [eventType]);
				} else {
						callbackFunc (null);
				}
		}
		
		public void UnRegisterEvent (string eventType, DelegateFunc callbackFunc)
		{
				if (string.IsNullOrEmpty (eventType) || callbackFunc == null)
						return;
				if (delegateDic.ContainsKey (eventType)) {
						delegateDic [eventType] -= callbackFunc;
						// Removing the last handler leaves null, so the key is dropped and
						// DispatchEvent's ContainsKey check then skips the event.
						if (delegateDic [eventType] == null)
								delegateDic.Remove (eventType);
				}
		}

		public void DispatchEvent (string eventType, params object[] paras)
		{
				if (string.IsNullOrEmpty (eventType))
						return;
				if (dataDic.ContainsKey (eventType)) {
						dataDic [eventType] = paras;
				} else {
						dataDic.Add (eventType, paras);
				}
				if (!delegateDic.ContainsKey (eventType))
						return;
				delegateDic [eventType] (paras);
		}
		
		//新增事件查询接口
		public object[] GetData (string eventType)
		{
				// This method has no empty check, and a Dictionary throws on a null key.
				if (dataDic.ContainsKey (eventType))
						return dataDic [eventType];
				else
						return null;
		}
		
		public void Clean ()
		{
				delegateDic.Clear ();
				dataDic.Clear ();
		}

}
