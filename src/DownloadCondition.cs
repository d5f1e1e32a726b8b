/*
 * Downloads missing asset bundles in the background once the game is past the splash and login
 * screens. A server list of names is fetched, and names not found locally go into allNeedDown. Two
 * background threads then start: one downloads the head of needDownloadRes, and the other writes
 * each verified download to local storage. The main thread moves names from allNeedDown into
 * needDownloadRes one at a time, either every tenth frame on Wi-Fi or after a single consent
 * prompt on other networks. The threads share needDownloadRes and downResourceDic, wake each other
 * through two AutoResetEvents, and report being idle through the isDownloadFinished and
 * isWriteFileFinished flags.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public class DownloadCondition : AssetBundlePath
{
	public const string RES_DOWNLOAD_FILENAME = "downloadres.txt";
	/// <summary>
	/// Set in Start and cleared in OnDestroy.
	/// </summary>
	public static DownloadCondition instance;
	private Thread oprateIOThread = null;
	private Thread downloadThread = null;
	private AutoResetEvent ioWriteThreadEvent = new AutoResetEvent (false);
	private AutoResetEvent downloadThreadEvent = new AutoResetEvent (false);

	[HideInInspector]
	public List<MyFileData> downResourceDic = new List<MyFileData> ();
	[HideInInspector]
    public List<string> needDownloadRes = new List<string>();

	private bool hadPrompt = false;
	/// <summary>
	/// True when needDownloadRes is empty; it gates both feeding from allNeedDown and waking the
	/// download thread.
	/// </summary>
	private bool isDownloadFinished = true;
	private bool isWriteFileFinished = true;
    private bool _isStopDownload= false;

    public bool isStopDownload//是否停止后台下载
    {
        get
        {
            return _isStopDownload;
        }
        set
        {
            // Resuming restarts the consent chain only off Wi-Fi; on Wi-Fi, UpdateDownload resumes
            // feeding on its own.
            if (value == false && _isStopDownload == true)
            {
                //取消"停止下载"状态
                _isStopDownload = value;
                if (!MUtils.HaveWifi() && MUtils.HaveNetwork())//检测3g的网络
                {
                    ClickSureDownload();
                }
            }
            _isStopDownload = value;
        }
    }
    /// <summary>
    /// 0 before consent, 1 while the consent chain runs, -1 once allNeedDown is drained.
    /// </summary>
    private int  sureAllLoad = 0;
	private List<string> allNeedDown = new List<string> ();
	private bool canStopIO = false;
	private bool canStopDownload = false;
    string outPackagePath = string.Empty;
	public struct MyFileData
	{
		public AssetSheetOneLine sheet;
		public byte[] data;
	}

	//-------------------------------------------------------
	void Start()
	{
        instance = this;
		// Every ReplaceLocalRes call writes under this path.
		outPackagePath = GetOutPackagePath(false);
	}


	void WriteToFile()
	{
		while (true) 
		{
			// Woken by DownLoad when a file is queued and the writer was idle, or by this loop
			// itself.
			ioWriteThreadEvent.WaitOne ();
			if (canStopIO)
			{
				break;
			}
			lock (downResourceDic)
			{
				if (downResourceDic.Count > 0)
				{
					MyFileData info = downResourceDic [0];
					ResourceManager.GetInstance().ReplaceLocalRes(info.sheet.fileName, info.data, info.sheet, ResourceManager.GetInstance().serverVersionCode, outPackagePath);
					downResourceDic.RemoveAt (0);
					isWriteFileFinished = downResourceDic.Count == 0;
					// Sets its own event so the next pass takes the next item without waiting;
					// once the list is empty, one extra pass finds nothing and the loop then
					// blocks.
					SetIOThreadEvent (false);
				}
			}
		}
	}

	void Update()
	{
		if(!TDDebug.DonotCheckRes_WorkOffline)
			UpdateDownload();
	}

	void UpdateDownload()
	{
		if(Main.curState == GameState.GS_SPLASH || Main.curState == GameState.GS_LOGIN)
		{
			return;
		}

		if (MUtils.HaveWifi())
		{
            if (isStopDownload)//暂停下载
            {
                return;
            }

			// Only one name is handed over per ten frames, and only after needDownloadRes has
			// drained.
			if (Time.frameCount % 10 == 0)
			{
				if(allNeedDown.Count > 0 && isDownloadFinished)
				{
					AddNeedDownloadRes(allNeedDown[0]);
					allNeedDown.RemoveAt(0);
				}
			}
		}
		else if (MUtils.HaveNetwork() && RoleDataCenter.roleInfoData.roleWarBean.maxWave >= 10401 && hadPrompt == false && allNeedDown.Count > 0)
		{
			// Set before showing the notice, so the prompt appears once per component lifetime
			// whatever the answer.
			hadPrompt = true;
			// Assumes 150 KB per resource; for example, 20 names give 3000 / 1024 ≈ 2.93 MB.
			float sumMB= allNeedDown.Count * 150 / 1024.0f;
			MUtils.ShowNotice(string.Format("要立即下载游戏资源({0:N}M)吗?\n[ff0000]就算现在不下载也能运行游戏，不过下载文件后，游戏加载速度会更快.", sumMB), ClickOK,ClickCancel,"后台下载","取消");
		}
    }
    /// <summary>
    /// Starts the chain: each finished download calls ClickSureDownload, which hands over the next
    /// name.
    /// </summary>
    void ClickOK()
    {
        sureAllLoad = 1;
        ClickSureDownload();
    }
    void ClickCancel()
	{ }

	void OnDestroy()
	{
		if(oprateIOThread != null)
		{
			oprateIOThread.Abort();
			oprateIOThread = null;
		}
		if(downloadThread != null)
		{
			downloadThread.Abort();
			downloadThread = null;
		}
		if(ioWriteThreadEvent != null)
		{
			ioWriteThreadEvent.Close();
			ioWriteThreadEvent = null;
		}
		if(downloadThreadEvent != null)
		{
			downloadThreadEvent.Close();
			downloadThreadEvent = null;
		}
		downResourceDic.Clear();
		downResourceDic = null;
		instance = null;
    }

	public void InitBattleFieldCondition()
	{
		// The response lists one resource name per line.
		string url = "http://" + DownloadManager.resouceServer + "/MD5/" + RES_DOWNLOAD_FILENAME;
		StartCoroutine(DownloadManager.instance.GET(url, SetServerInfos));
	}
	void SetServerInfos(string strResponse)
	{
        if (strResponse != null && strResponse.Length > 0)
		{
			string[] allRes = strResponse.Split('\n');
			if (allRes != null)
			{
				for(int i=0;i< allRes.Length;i++)
				{
					string resName = allRes[i];
					// List entries are bare names, so the bundle extension is added for the local
					// check.
					if (!string.IsNullOrEmpty(resName) && !ResourceManager.GetInstance().CheckTheResExistLocal(resName + ".unity3d") &&
                        !allNeedDown.Contains(resName))
					{
						allNeedDown.Add(resName);
					}
				}
			}
		}
		// The threads start only when something is missing.
		if (allNeedDown.Count > 0)
		{
			oprateIOThread = new Thread (WriteToFile);
			oprateIOThread.IsBackground = true;
			oprateIOThread.Start ();
            downloadThread = new Thread(DownloadThread);
            downloadThread.IsBackground = true;
			downloadThread.Start ();
		}
	}
	/// <summary>
	/// 增加下载资源 isSave 默认需要存储
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="isSave">If set to <c>true</c> is save.</param>
	public void AddNeedDownloadRes(string name, bool isSave=true)
	{
		if (isSave)
		{
			if (!needDownloadRes.Contains (name))
			{
				needDownloadRes.Add(name);
			}
			// Only wakes the thread if it was idle; a busy thread signals itself again after its
			// current download.
			if (isDownloadFinished)
			{
				SetDownloadThreadEvent (true);
			}
			isDownloadFinished = needDownloadRes.Count == 0;
		}
		else
		{
			// Downloads at once on the caller's thread without entering the queue.
			DownLoad(name, false);
		}
	}

	void SetIOThreadEvent(bool needCheckState)
	{
		if (needCheckState)
		{
			// ThreadState is a flags enum: a background thread blocked in WaitOne reports
			// Background | WaitSleepJoin, so subtracting Background leaves WaitSleepJoin, and a
			// running thread is not signalled.
			ThreadState ts = (ThreadState)((int)oprateIOThread.ThreadState - (int)ThreadState.Background);
			if (ts == ThreadState.WaitSleepJoin)
			{
				ioWriteThreadEvent.Set ();
			}
		}
		else
		{
			ioWriteThreadEvent.Set ();
		}
	}

	private void DownLoad(string name, bool isNeedLoading = false)
	{
		//空白资源 做减法
        if (name.Length <= 1 || name.Equals("0"))
		{
			needDownloadRes.Remove(name);
			isDownloadFinished = needDownloadRes.Count == 0;
			SetDownloadThreadEvent (false);
			ClickSureDownload ();
			return;
		}
        string nameIdx= name + ".unity3d";
        if (ResourceManager.GetInstance().CheckTheResExistLocal(nameIdx))
        {
            needDownloadRes.Remove(name);
            isDownloadFinished = needDownloadRes.Count == 0;
            SetDownloadThreadEvent(false);
            ClickSureDownload();
            return;
        }

        // The MD5 record supplies both the server path and the expected hash.
        AssetSheetOneLine mContent = ResourceManager.GetInstance().GetMD5Content(nameIdx);
        if (mContent != null)
        {
            string url = "http://" + DownloadManager.resouceServer + "/Res/" + mContent.GetDownLoadMd5Path();
            // DownLoadLimit blocks, so this callback runs on the download thread before DownLoad
            // returns.
            DownLoadLimit(url, delegate(byte[] bytes)
            {
                needDownloadRes.Remove(name);
                isDownloadFinished = needDownloadRes.Count == 0;
                // Only non-empty bodies whose MD5 matches are queued; a failed name has already
                // been removed and is not queued again.
                if (bytes != null && bytes.Length > 0 && ResourceManager.MatchesMd5(bytes, mContent.md5))
                {
                    MyFileData info = new MyFileData();
                    info.data = bytes;
                    info.sheet = mContent;
                    lock (downResourceDic)
                    {
                        downResourceDic.Add(info);

                        // Wakes the writer only if it had drained; otherwise its own self-signal
                        // picks this item up.
                        if (isWriteFileFinished)
                        {
                            SetIOThreadEvent(false);
                        }
                        isWriteFileFinished = downResourceDic.Count == 0;
                    }
                }
                else
                {
                    Debug.LogError("下载失败 " + nameIdx);
                }
                // Lets the download loop take the next head of needDownloadRes.
                SetDownloadThreadEvent(false);
                ClickSureDownload();
            });

        }
        else
        {
            needDownloadRes.Remove(name);
            Debug.LogError(needDownloadRes.Count+"-------------该资源不存在-----------------"+name);
            isDownloadFinished = needDownloadRes.Count == 0;
            SetDownloadThreadEvent(false);
            ClickSureDownload();
        }

	}

    /// <summary>
    /// Moves one name from allNeedDown per call, only while consent is given and downloading is not
    /// paused.
    /// </summary>
    void ClickSureDownload()
    {
        if (isStopDownload)//暂停下载
        {
			return;
        }

        if (sureAllLoad == 1)
        {
            if (allNeedDown.Count > 0)
            {
                AddNeedDownloadRes(allNeedDown[0]);
                allNeedDown.RemoveAt(0);
            }
            else
            {
                sureAllLoad = -1;
            }
        }
    }

	void SetDownloadThreadEvent(bool needCheckState)
	{
		if (needCheckState)
		{
			ThreadState ts = (ThreadState)((int)downloadThread.ThreadState - (int)ThreadState.Background);
			if (ts == ThreadState.WaitSleepJoin)
			{
				downloadThreadEvent.Set ();
			}
		}
		else
		{
			downloadThreadEvent.Set ();
		}
	}

	void DownloadThread()
	{
		while (true) 
		{
			downloadThreadEvent.WaitOne ();
			if (canStopDownload)
			{
				break;
			}
			// The lock is held for the whole download; AddNeedDownloadRes, reached through
			// ClickSureDownload on this same thread, re-enters it because Monitor locks are
			// reentrant.
			lock (needDownloadRes)
			{
				if(needDownloadRes.Count > 0)
				{
					DownLoad(needDownloadRes[0]);
				}
			}
		}
	}

	public delegate void DownloadLimitCallBack(byte[] data);

	/// <summary>
	/// 防止服务器太忙导致无限制连接（导致其他服务正常三分线程被用）
	/// </summary>
	public void DownLoadLimit(string url, DownloadLimitCallBack callBack)
	{
		System.Net.HttpWebRequest request = System.Net.WebRequest.Create(url) as System.Net.HttpWebRequest;
		if (request != null)
		{
			try
			{
				using (System.Net.HttpWebResponse response = request.GetResponse() as System.Net.HttpWebResponse)
				{
					if (response != null)
					{
						if(response.StatusCode == System.Net.HttpStatusCode.OK)
						{
							using (Stream stream = response.GetResponseStream())
							{
								BinaryReader br = new BinaryReader(stream);
								// Sized from Content-Length; a length of -1 makes the allocation
								// throw, which reaches the catch and yields null, and ReadBytes
								// returns a shorter array if the stream ends early.
								byte[] buffer = new byte[response.ContentLength];
								buffer = br.ReadBytes(buffer.Length);
								br.Close();
								stream.Dispose();
								stream.Close();
								
								if(callBack != null)
								{
									callBack(buffer);
								}
							}
						}
					}
					else
					{
						Debug.LogError("下载失败 Error：" + url);
						if(callBack != null)
						{
							callBack(null);
						}
					}
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				if(callBack != null)
				{
					callBack(null);
				}
			}
		}
		else
		{
			Debug.LogError("下载失败 Error：" + url);
			if(callBack != null)
			{
				callBack(null);
			}
		}
		// Releases the request once the response has been handled.
		request.Abort();
	}
}
