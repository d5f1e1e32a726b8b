/*
 * Holds one static table from command id to socket callback, and a static pool of MsgReader
 * objects. Subclasses fill the table through Register inside CollectObservers, which GetObservers
 * runs once per instance. ObtainReader refills a pooled reader or creates one, and RecycleReader
 * returns it to the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 客户端接收消息基类
/// </summary>
public class GCMessage
{
	public bool hasCollected = false;
	public delegate void SocketCallbackFunc(MsgReader reader);
	public static Dictionary<int, GCMessage.SocketCallbackFunc> dicMessageMethod = new Dictionary<int, GCMessage.SocketCallbackFunc>();
	
	static Queue<MsgReader> readerQueue = new Queue<MsgReader>();
	
	protected virtual void CollectObservers()
	{
		
	}
	
	protected void Register(int cmd, SocketCallbackFunc excuter)
	{
		// A later registration for the same cmd replaces the earlier callback.
		if(!dicMessageMethod.ContainsKey(cmd))
		{
			dicMessageMethod.Add(cmd, excuter);
		}
		else
		{
			dicMessageMethod[cmd] = excuter;
		}
	}
	
	public Dictionary<int, GCMessage.SocketCallbackFunc> GetObservers()
	{
		// The flag is per instance, but every instance returns the same static table.
		if(hasCollected == false)
		{
			CollectObservers();
			hasCollected = true;
		}
		return dicMessageMethod;
	}
	
	public static MsgReader ObtainReader(byte[] buff)
	{
		MsgReader reader;
		
		if(readerQueue.Count > 0)
		{
			reader = readerQueue.Dequeue();
			
			reader.ClearStream();
			// The stream is rewound before the write so the bytes land at the start, and rewound
			// again so reading begins at byte 0.
			reader.ms.Seek(0, System.IO.SeekOrigin.Begin);
			reader.ms.Write(buff, 0, buff.Length);
			reader.ms.Seek(0, System.IO.SeekOrigin.Begin);
		}
		else
		{
			reader = new MsgReader(buff);
		}
		
		return reader;
	}
	
	public static void RecycleReader(MsgReader reader)
	{
		// Readers are not cleared here; ObtainReader clears them when they are reused.
		readerQueue.Enqueue(reader);
	}
}
