using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
public class ResourceManager : MonoBehaviour
{
    /// <summary>
    /// Receives the finished request whether or not it failed, so every handler must check its
    /// error itself.
    /// </summary>
    public delegate void HandleFinishDownload(WWW www);
    private const int UPDATE_NOSTATE = 0;
    private const int UPDATE_UPDATESTATE = 1;
    private const int UPDATE_CANCELSTATE = 2;
    /// <summary>
    /// Set from the bracketed flag in the server list; "[1]" gives true, any other non-empty value
    /// gives false, and with no bracket the value stays as it was.
    /// </summary>
    public bool forceUpdateResource = true;
    /// <summary>
    /// Sum in bytes of the sizes of the queued files, rebuilt by each call to
    /// CompareVersionWithServer.
    /// </summary>
    public static int downloadSizeTotal = 0;
    public static int downloadCountTotal = 0;
    /// <summary>
    /// Counts download attempts, retries included, so it can pass downloadCountTotal when files
    /// fail and are fetched again.
    /// </summary>
    public static int downloadCountCur = 0;
    public static bool NeedUpdateLocalVersionFile = false;
    /// <summary>
    /// Set in Awake; the static helpers dereference it, so they need the component to be awake
    /// first.
    /// </summary>
    private static ResourceManager instance;
    private string packageVersionCode = string.Empty;
    private string persistentVersionCode = string.Empty;
    private string localVersioncode = string.Empty;
    public string serverVersionCode = string.Empty;
    private Dictionary<string, AssetSheetOneLine> packageResVersionMap = null;
    private Dictionary<string, AssetSheetOneLine> persitentResVersionMap = null;
    private Dictionary<string, AssetSheetOneLine> serverResVersionMap = null;
    /// <summary>
    /// Maps a bare file name, without its folder, to the entry to load; the package list fills it,
    /// and later the saved list, downloads and rewrites replace entries.
    /// </summary>
    public static Dictionary<string, AssetSheetOneLine> finalResMap = new Dictionary<string, AssetSheetOneLine>();
    /// <summary>
    /// Processed first in, first out by DownloadResUpate, which removes each entry before
    /// downloading it.
    /// </summary>
    private List<AssetSheetOneLine> needDownFiles = new List<AssetSheetOneLine>();
    private List<AssetSheetOneLine> downloadFailFiles = new List<AssetSheetOneLine>();
    /// <summary>
    /// Retry rounds run while trytimes is 0, 1 or 2, so a file that keeps failing is tried up to
    /// four times in all.
    /// </summary>
    private int TRYTIME_MAX = 2;
    private int trytimes = 0;
    /// <summary>
    /// Empty until GetMD5FileName runs in LoadPackageVersion; every later path to a list file is
    /// built from it.
    /// </summary>
    private static string md5FileName = string.Empty;
    private StringBuilder localversions = new StringBuilder();
    public static int updateState = UPDATE_NOSTATE;
    void Awake()
    {
        instance = this;
    }
    public static ResourceManager GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// Reads give an empty string when no instance exists; writes are logged and dropped in that
    /// case.
    /// </summary>
    public static string ResVersioncode
    {
        get
        {
            if (instance == null)
            {
                return string.Empty;
            }
            return instance.localVersioncode;
        }
        set
        {
            if (instance == null)
            {
                Debug.LogError("ResourceManager is null.");
                return;
            }
            instance.localVersioncode = value;
        }
    }

    /// <summary>
    /// Names missing from the merged map fall back to Package, so files that were never listed load
    /// from the bundled area.
    /// </summary>
    public static AssetSheetOneLine.LoadArea GetResPath(string assetName)
    {
        if (finalResMap.ContainsKey(assetName))
        {
            return finalResMap[assetName].loadType;
        }


        return AssetSheetOneLine.LoadArea.Package;
    }


    /// <summary>
    /// Platforms other than Android, iPhone and the Windows player use the iOS HD name.
    /// </summary>
    private static void GetMD5FileName()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            if (Config.HD_VERSION)
            {
                md5FileName = "AndroidHDmd5";
            }
            else
            {
                md5FileName = "AndroidLDmd5";
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Config.HD_VERSION)
            {
                md5FileName = "IOSHDmd5";
            }
            else
            {
                md5FileName = "IOSLDmd5";
            }
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (Config.HD_VERSION)
            {
                md5FileName = "WinHDmd5";
            }
            else
            {
                md5FileName = "WinLDmd5";
            }
        }
        else
        {
            md5FileName = "IOSHDmd5";

        }
    }

    /// <summary>
    /// Gives the server folder for the platform; other platforms get an empty string, so the URL
    /// then has an empty folder.
    /// </summary>
    private static string GetMD5FilePath()
    {
        string md5json = string.Empty;

        if (Application.platform == RuntimePlatform.Android)
        {
            md5json = "Android";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            md5json = "IOS";
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            md5json = "Win";
        }

        return md5json;
    }


    /// <summary>
    /// Must run first, because it sets md5FileName for the other steps. A failed read leaves the
    /// map empty, and the callback still runs.
    /// </summary>
    public IEnumerator LoadPackageVersion(StateChangeCallBack callBack)
    {
        GetMD5FileName();
        packageResVersionMap = new Dictionary<string, AssetSheetOneLine>();
        yield return StartCoroutine(DownLoad(AssetBundlePath.GetStreamingAssetsPath() + md5FileName + ".txt", (packageVersion) =>
            {
                if (string.IsNullOrEmpty(packageVersion.error))
                {
                    ParseVersionFile(packageVersion.text, packageResVersionMap, out packageVersionCode);
                    TDDebug.LogLoad("LoadPackageVersion Version=" + packageVersionCode + " Count=" + packageResVersionMap.Count, DebugLevel.Info);
                }
                else
                {
                    TDDebug.LogLoad("LoadPackageVersion Download Error: " + packageVersion.error, DebugLevel.Info);
                }
            }));

        foreach (KeyValuePair<string, AssetSheetOneLine> record in packageResVersionMap)
        {
            record.Value.loadType = AssetSheetOneLine.LoadArea.Package;
            // finalResMap is static and this merge expects it to be empty, so an existing key is
            // logged as an error and the package entry is not added.
            if (finalResMap.ContainsKey(record.Key))
            {
                Debug.LogError("finalResMap 一开始这个数据应该是空的");
            }
            else
            {
                finalResMap.Add(record.Key, record.Value);
            }
        }

        if (callBack != null)
        {
            callBack();
        }
    }

    /// <summary>
    /// A missing or unreadable saved list leaves persistentVersionCode empty, which sorts below any
    /// non-empty package version.
    /// </summary>
    public IEnumerator LoadPersistentVersion(StateChangeCallBack callBack)
    {
        persitentResVersionMap = new Dictionary<string, AssetSheetOneLine>();
        yield return StartCoroutine(DownLoad(AssetBundlePath.GetOutPackagePath(true) + md5FileName + ".txt", (localVersion) =>
            {
                if (string.IsNullOrEmpty(localVersion.error))
                {
                    ParseVersionFile(localVersion.text, persitentResVersionMap, out persistentVersionCode);
                    TDDebug.LogLoad("LoadPersistentVersion Version=" + persistentVersionCode + " Count=" + persitentResVersionMap.Count, DebugLevel.Info);
                }
                else
                {
                    TDDebug.LogLoad("LoadPersistentVersion Error: " + localVersion.error, DebugLevel.Info);
                }
            }));



        // Versions are compared as strings, not numbers. When they are equal the saved entries
        // win, and each one replaces the package entry with the same name.
        if (persistentVersionCode.CompareTo(packageVersionCode) >= 0)
        {
            foreach (KeyValuePair<string, AssetSheetOneLine> record in persitentResVersionMap)
            {
                record.Value.loadType = AssetSheetOneLine.LoadArea.Persistent;

                if (finalResMap.ContainsKey(record.Key))
                {
                    finalResMap[record.Key] = record.Value;
                }
                else
                {
                    finalResMap.Add(record.Key, record.Value);
                }
            }
        }

        // A newer package makes the saved list stale, so its file is deleted and the package
        // version becomes the local one; in that case the saved entries were not merged above.
        if (packageVersionCode.CompareTo(persistentVersionCode) > 0)
        {
            localVersioncode = packageVersionCode;
            DeletePersistentMD5File();
        }
        else
        {
            localVersioncode = persistentVersionCode;
        }

        TDDebug.LogLoad("加载本地资源完毕 Version=" + localVersioncode + " Count=" + finalResMap.Count, DebugLevel.Info);
        UISplashPanel.SetBundleVersion();
        if (callBack != null)
        {
            callBack();
        }
    }

    public IEnumerator LoadServerVersion(StateChangeCallBack callBack)
    {
        serverResVersionMap = new Dictionary<string, AssetSheetOneLine>();
        string serverMd5fileName = "md5InfoFile_" + DownloadManager.resoruceBanch + ".txt";

        string serverMd5fileUrl = "http://" + DownloadManager.resouceServer + "/MD5/" + GetMD5FilePath() + "/" + serverMd5fileName;
        yield return StartCoroutine(DownLoad(serverMd5fileUrl, (serverVersion) =>
            {
                if (string.IsNullOrEmpty(serverVersion.error))
                {
                    SetIfForceUpdateResource(serverVersion.text);
                    ParseVersionFile(serverVersion.text, serverResVersionMap, out serverVersionCode);
                    TDDebug.LogLoad("LoadServerVersion Version=" + serverVersionCode + " Count=" + serverResVersionMap.Count, DebugLevel.Info);
                }
                else
                {
                    TDDebug.LogLoad("LoadServerVersion Error:" + serverVersion.error + " " + serverVersion.url, DebugLevel.Error);
                }
            }));

        if (!TDDebug.DonotCheckRes_WorkOffline)
        {
            DownloadCondition.instance.InitBattleFieldCondition();
        }
        if (callBack != null)
        {
            callBack();
        }

    }

    /// <summary>
    /// Compares the branch name with the local version as strings; contentEqual decides whether
    /// equal strings count as true.
    /// </summary>
    public bool CompareVersionFast(bool contentEqual)
    {
        if (contentEqual)
        {
            return DownloadManager.resoruceBanch.CompareTo(localVersioncode) >= 0;
        }
        else
        {
            return DownloadManager.resoruceBanch.CompareTo(localVersioncode) > 0;
        }
    }

    /// <summary>
    /// Returns false without queuing anything when the local version sorts above the server's. Only
    /// server files already in the merged map are checked, so files that exist only on the server
    /// are skipped. A file is queued when its MD5 differs, e.g. local "aa" against server "bb", and
    /// its server size is added to the total. The local version is set to the server's whether or
    /// not anything is queued.
    /// </summary>
    public bool CompareVersionWithServer()
    {
        if (localVersioncode.CompareTo(serverVersionCode) > 0)
        {
            return false;
        }
        downloadSizeTotal = 0;
        foreach (var pair in serverResVersionMap)
        {
            string fileName = pair.Key;
            string md5code = pair.Value.md5;

            if (!finalResMap.ContainsKey(fileName))
            {
                continue;
            }

            AssetSheetOneLine result;
            finalResMap.TryGetValue(fileName, out result);

            if (!md5code.Equals(result.md5))
            {
                needDownFiles.Add(pair.Value);
                downloadSizeTotal += pair.Value.size;

                TDDebug.LogLoad("需要下载 " + fileName + " local md5=" + result.md5 + " serverMD5=" + md5code, DebugLevel.Info);
            }
        }
        downloadCountTotal = needDownFiles.Count;
        localVersioncode = serverVersionCode;
        // The saved list header is rewritten only when something is to be downloaded, and only
        // then is the user asked about the update.
        if (downloadCountTotal > 0)
        {
            ReplaceLocalMd5Version(serverVersionCode);
            SetUpdateInfo();
            Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.CheckResource);
        }
        UISplashPanel.SetBundleVersion();
        return NeedUpdateLocalVersionFile = downloadCountTotal > 0;
    }

    private IEnumerator DownloadResUpate(StateChangeCallBack CallBackLoadDone)
    {

        while (needDownFiles.Count > 0)
        {
            AssetSheetOneLine sheetLine = needDownFiles[0];
            string file = sheetLine.GetDownLoadMd5Path();
            needDownFiles.RemoveAt(0);

            string url = "http://" + DownloadManager.resouceServer + "/Res/" + file;

            TDDebug.LogLoad("下载 " + url, DebugLevel.Detail);

            downloadCountCur++;


            TDDebug.LogLoad("DownLoadSizeCur " + downloadCountCur, DebugLevel.Info);
            WWW www = new WWW(url);
            yield return www;
            if (string.IsNullOrEmpty(www.error) && MatchesMd5(www.bytes, sheetLine.md5))
            {
                TDDebug.LogLoad("下载成功 filename " + sheetLine.fileName + "Success", DebugLevel.Info);
                ReplaceLocalRes(sheetLine.fileName, www.bytes, sheetLine, serverVersionCode);
                // Only names already in the merged map are switched to Persistent here;
                // ReplaceLocalRes has already queued the saved-list update, and that update adds
                // missing names.
                if (finalResMap.ContainsKey(sheetLine.fileName))
                {
                    sheetLine.loadType = AssetSheetOneLine.LoadArea.Persistent;
                    finalResMap[sheetLine.fileName] = sheetLine;
                }

                if (sheetLine.fileName.IndexOf("SimplifiedChinese") > -1)
                {
                    DownloadManager.resourceUpdated_language = true;
                }
            }
            else
            {
                Debug.LogError("下载失败 filename " + sheetLine.fileName + "fail url=" + www.url + " Error:" + www.error);
                downloadFailFiles.Add(sheetLine);
            }

            if (needDownFiles.Count == 0)
            {
                if ((downloadFailFiles.Count > 0 && trytimes <= TRYTIME_MAX))
                {
                    needDownFiles.AddRange(downloadFailFiles);
                    downloadFailFiles.Clear();
                    TDDebug.LogLoad("重试下载下载次数 " + trytimes, DebugLevel.Detail);
                    trytimes++;
                }
                else
                {
                    TDDebug.LogLoad("下载完毕 " + trytimes, DebugLevel.Detail);
                    downloadFailFiles.Clear();
                    if (CallBackLoadDone != null)
                    {
                        CallBackLoadDone();
                    }
                    trytimes = 0;
                }
            }
            // Progress shows attempts against the original count, so after retries the first
            // number can be larger.
            UILoadingPanel.ShowDownload(downloadCountCur, downloadCountTotal);

        }
    }

    /// <summary>
    /// Wraps one WWW request and hands it to the callback when it is done, whether it succeeded or
    /// failed.
    /// </summary>
    public IEnumerator DownLoad(string url, HandleFinishDownload finishFun)
    {
        TDDebug.LogLoad("下载 " + url, DebugLevel.Detail);
        WWW www = new WWW(url);
        yield return www;
        if (finishFun != null)
        {
            finishFun(www);
        }

    }

    /// <summary>
    /// Takes the text between the first '[' and the first ']'; "[1]" gives "1", which turns forced
    /// update on.
    /// </summary>
    private void SetIfForceUpdateResource(string content)
    {
        if (content == null || content.Length == 0)
        {
            return;
        }

        int lineIndex = content.IndexOf('[');
        if (lineIndex != -1)
        {
            int lineEndIndex = content.IndexOf(']');
            string versionStr = content.Substring(lineIndex, lineEndIndex - lineIndex).Replace("[", string.Empty).Trim();

            if (!string.IsNullOrEmpty(versionStr))
            {
                forceUpdateResource = versionStr == "1";
            }
        }
    }

    /// <summary>
    /// The version is the trimmed text between the first '&lt;' and the first '&gt;', e.g.
    /// "&lt;1.2&gt;" gives "1.2", and it stays empty if there is none. Parsing starts at the second
    /// line, because the first line is taken as the header. For duplicate file names the first
    /// entry is kept and the rest are logged.
    /// </summary>
    public void ParseVersionFile(string content, Dictionary<string, AssetSheetOneLine> dict, out string versionCode)
    {
        versionCode = string.Empty;
        if (content == null || content.Length == 0)
        {
            return;
        }

        int lineIndex = content.IndexOf('<');
        if (lineIndex != -1)
        {
            int lineEndIndex = content.IndexOf('>');
            string versionStr = content.Substring(lineIndex, lineEndIndex - lineIndex).Replace("<", string.Empty).Trim();

            if (!string.IsNullOrEmpty(versionStr))
            {
                versionCode = versionStr;
            }


        }

        string[] lines = content.Split('\n');
        for (int i = 1; i != lines.Length; ++i)
        {
            AssetSheetOneLine record = ParseLine(lines[i]);
            if (record != null)
            {
                if (!dict.ContainsKey(record.fileName))
                {
                    dict.Add(record.fileName, record);
                }
                else
                {
                    TDDebug.LogLoad(record.fileName + " is already in dict", DebugLevel.Warning);
                }
            }

        }
    }

    /// <summary>
    /// Reads "folder/.../name@md5@size"; e.g. "UI/Main.bundle@ab12@2048" gives path "UI/", fileName
    /// "Main.bundle", md5 "ab12" and size 2048. A line with fewer than three parts returns null,
    /// and a line with no '/' has no file name, so it is logged and returns null.
    /// </summary>
    public static AssetSheetOneLine ParseLine(string lineString)
    {
        string[] lineSplit = lineString.Split('@');
        if (lineSplit.Length > 2)
        {

            AssetSheetOneLine tempLine = new AssetSheetOneLine();
            string[] AllPathNames = lineSplit[0].Split('/');
            if (AllPathNames.Length > 1)
            {
                for (int i = 0; i < AllPathNames.Length - 1; i++)
                {
                    tempLine.path += AllPathNames[i] + "/";
                }
                tempLine.fileName = AllPathNames[AllPathNames.Length - 1].Trim();
            }

            tempLine.md5 = lineSplit[1];

            // A size that does not parse leaves the field at 0.
            int.TryParse(lineSplit[2], out tempLine.size);

            if (string.IsNullOrEmpty(tempLine.fileName))
            {
                TDDebug.LogLoad("ParseLine Error: " + lineString, DebugLevel.Warning);
                return null;
            }
            return tempLine;
        }
        else
        {
            return null;

        }

    }

    /// <summary>
    /// Converts bytes to MiB, e.g. 3,145,728 bytes gives 3.00. On Wi-Fi, or for downloads of 1 MiB
    /// or less, the update is accepted at once; otherwise a panel shows the count and size.
    /// </summary>
    private void SetUpdateInfo()
    {
        float fileSize = (downloadSizeTotal) * 1f / (1024 * 1024);

        if (MUtils.HaveWifi())
        {
            UpdateNewResource();
        }
        else if (fileSize > 1f)
        {
            // This object and the two method names are passed as strings, so renaming
            // UpdateNewResource or CancelUpdateNewResource changes what the panel receives.
            UIPanelManagerGlobal.instance.OpenPanel("Global/UILogPanel", new object[]
            { string.Format(StormLocalization.GetGULK("UpdateVersion_NoWifi_Des"), downloadCountTotal, fileSize.ToString("f2")),
            this.gameObject, "UpdateNewResource", "CancelUpdateNewResource" });
        }
        else
        {
            UpdateNewResource();
        }
    }

    public bool IsChoosedUpdateState()
    {
        return updateState != UPDATE_NOSTATE;
    }

    public bool ChoosedUpdate()
    {
        return updateState == UPDATE_UPDATESTATE;
    }

    private void UpdateNewResource()
    {
        updateState = UPDATE_UPDATESTATE;
    }

    /// <summary>
    /// Declining the update closes the application.
    /// </summary>
    private void CancelUpdateNewResource()
    {
        Application.Quit();
    }



    private void AppendVersionFileOut(AssetSheetOneLine line)
    {
        localversions.Append(line.GetFullPath() + "\n");
    }

    /// <summary>
    /// Looks up the entry in the server list, so the name must be there; otherwise md5line is null
    /// and the call fails.
    /// </summary>
    public void ReplaceLocalRes(string fileName, byte[] data)
    {
        AssetSheetOneLine md5line = GetMD5Content(fileName);
        ReplaceLocalRes(md5line.fileName, data, md5line, serverVersionCode);
    }

    /// <summary>
    /// Files go into the out-of-package folder unless a base path is given. Any existing file is
    /// deleted and the new one is written whole. The line in the saved list is only queued here and
    /// is written on the next Update.
    /// </summary>
    public void ReplaceLocalRes(string fileName, byte[] data, AssetSheetOneLine md5line, string versionCode, string outpackagePath = null)
    {
        string outputFile;
        if (outpackagePath == null)
        {
            outputFile = AssetBundlePath.GetOutPackagePath() + fileName;
        }
        else
        {
            outputFile = outpackagePath + fileName;
        }
        TDDebug.LogLoad("path:   " + outputFile);

        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            outputFile = outputFile.Replace("file://", string.Empty);
        }

        FileInfo file = new FileInfo(outputFile);

        if (file.Exists)
        {
            File.Delete(outputFile);
        }

        FileStream fs = file.Create();
        fs.Write(data, 0, data.Length);
        fs.Close();
        fs.Dispose();

        WaitToWriteFileMd5Info(fileName, md5line, versionCode, outpackagePath);
    }

    /// <summary>
    /// Holds the arguments of one deferred saved-list update until Update processes it.
    /// </summary>
    private struct WaitFOWriteData
    {
        public string fileName;
        public AssetSheetOneLine md5line;
        public string versionCode;
        public string outpackagePath;
    }

    Queue<WaitFOWriteData> waitForWriteList = new Queue<WaitFOWriteData>();
    void WaitToWriteFileMd5Info(string fileName, AssetSheetOneLine md5line, string versionCode, string outpackagePath = null)
    {
        WaitFOWriteData data;
        data.fileName = fileName;
        data.md5line = md5line;
        data.versionCode = versionCode;
        data.outpackagePath = outpackagePath;
        waitForWriteList.Enqueue(data);
    }


    /// <summary>
    /// Processes every queued update each frame, in the order the files were written.
    /// </summary>
    void Update()
    {
        while (waitForWriteList.Count > 0)
        {
            WaitFOWriteData data = waitForWriteList.Dequeue();
            ReplaceFileMd5InfoInTxt(data.fileName, data.md5line, data.versionCode, data.outpackagePath);
        }
    }



    /// <summary>
    /// Finds the file's full path in the saved list and replaces the text up to the next newline
    /// with "path@md5@size". If the path is not found, a new line is appended; if the list file
    /// does not exist, it is created with a "&lt;version&gt;" header. The merged map then marks the
    /// name as Persistent, and an unknown name is added with this entry.
    /// </summary>
    private void ReplaceFileMd5InfoInTxt(string fileName, AssetSheetOneLine md5line, string versionCode, string outpackagePath = null)
    {
        string inputFile;
        if (outpackagePath == null)
        {
            inputFile = AssetBundlePath.GetOutPackagePath() + md5FileName + ".txt";
        }
        else
        {
            inputFile = outpackagePath + md5FileName + ".txt";
        }
        inputFile = inputFile.Replace("file://", string.Empty);

        FileInfo file = new FileInfo(inputFile);
        if (file.Exists)
        {
            FileStream fs = new FileStream(inputFile, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs);
            string txt = sr.ReadToEnd();

            int index = txt.IndexOf(md5line.GetFullPath());
            if (index != -1)
            {
                string strBegin = txt.Substring(index);
                int lineEnd = strBegin.IndexOf("\n");
                string strToReplace = txt.Substring(index, lineEnd);

                string strNew = md5line.GetFullPath()
                                + "@" + md5line.md5 + "@" + md5line.size.ToString();
                // string.Replace swaps every copy of the old line, not only the one found at
                // index.
                txt = txt.Replace(strToReplace, strNew);


                fs.Close();

                FileStream newFs = new FileStream(inputFile, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(newFs);
                sw.Write(txt);
                sw.Close();
                newFs.Close();
            }
            else
            {
                fs.Close();
                FileStream fs1 = file.OpenWrite();
                StringBuilder sb = new StringBuilder(txt);
                sb.Append(md5line.GetFullPath()).Append("@").Append(md5line.md5).Append("@").Append(md5line.size.ToString()).Append("\n");
                byte[] data = Encoding.UTF8.GetBytes(sb.ToString());
                fs1.Write(data, 0, data.Length);
                fs1.Flush();
                fs1.Close();

            }

        }
        else
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("<{0}>", versionCode)).Append("\n");
            sb.Append(md5line.GetFullPath()).Append("@").Append(md5line.md5).Append("@").Append(md5line.size.ToString()).Append("\n");
            FileStream fs1 = new FileStream(inputFile, FileMode.Create);
            byte[] data = Encoding.UTF8.GetBytes(sb.ToString());
            fs1.Write(data, 0, data.Length);
            fs1.Flush();
            fs1.Close();
        }

        if (finalResMap.ContainsKey(fileName))
        {
            finalResMap[fileName].loadType = AssetSheetOneLine.LoadArea.Persistent;
        }
        else
        {
            md5line.loadType = AssetSheetOneLine.LoadArea.Persistent;
            finalResMap.Add(fileName, md5line);
        }
    }

    /// <summary>
    /// Reads the current header version from the saved list and replaces every copy of that text in
    /// the file with the new version, e.g. "&lt;12&gt;" becomes "&lt;13&gt;". Nothing changes when
    /// the file or a header is missing.
    /// </summary>
    private void ReplaceLocalMd5Version(string newVersionCode)
    {

        string inputFile = AssetBundlePath.GetOutPackagePath(true) + md5FileName + ".txt";
        inputFile = inputFile.Replace("file://", string.Empty);

        FileInfo file = new FileInfo(inputFile);
        if (file.Exists)
        {
            FileStream fs = new FileStream(inputFile, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs);
            string txt = sr.ReadToEnd();

            int lineIndex = txt.IndexOf('<');
            if (lineIndex != -1)
            {
                int lineEndIndex = txt.IndexOf('>');
                string versionStr = txt.Substring(lineIndex, lineEndIndex - lineIndex).Replace("<", string.Empty).Trim();

                if (!string.IsNullOrEmpty(versionStr))
                {
                    persistentVersionCode = versionStr;
                }
            }

            if (!string.IsNullOrEmpty(persistentVersionCode))
            {
                int index = txt.IndexOf(persistentVersionCode);
                if (index != -1)
                {
                    txt = txt.Replace(persistentVersionCode, newVersionCode);
                    fs.Close();

                    FileStream newFs = new FileStream(inputFile, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(newFs);
                    sw.Write(txt);
                    sw.Close();
                    newFs.Close();

                    persistentVersionCode = newVersionCode;
                }
                else
                {
                    fs.Close();
                }
            }
        }
    }

    /// <summary>
    /// Used when the package version is newer, so the next start does not load the old saved list.
    /// </summary>
    private void DeletePersistentMD5File()
    {
        string inputFile = AssetBundlePath.GetOutPackagePath(true) + md5FileName + ".txt";
        inputFile = inputFile.Replace("file://", string.Empty);

        FileInfo file = new FileInfo(inputFile);
        if (file.Exists)
        {
            file.Delete();
        }
    }

    /// <summary>
    /// Both static wrappers use the instance set in Awake.
    /// </summary>
    public static void CompareAssetVersionWithServer()
    {
        instance.CompareVersionWithServer();
    }

    public static void ToDownloadResource(StateChangeCallBack CallBackLoadDone)
    {
        instance.StartCoroutine(instance.DownloadResUpate(CallBackLoadDone));
    }


    /// <summary>
    /// Returns true whenever the offline flag is set. Otherwise it reads both local maps, which
    /// exist only after the two load steps have run.
    /// </summary>
    public bool CheckTheResExistLocal(string name)
    {
        if (TDDebug.DonotCheckRes_WorkOffline)
        {
            return true;
        }

        if (packageResVersionMap.ContainsKey(name))
        {
            return true;
        }

        if (persitentResVersionMap.ContainsKey(name))
        {
            return true;
        }

        if (finalResMap.ContainsKey(name))
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Returns null before LoadServerVersion has run or when the server list has no such name.
    /// </summary>
    public AssetSheetOneLine GetMD5Content(string name)
    {
        if (serverResVersionMap != null && serverResVersionMap.ContainsKey(name))
        {
            return serverResVersionMap[name];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// BitConverter writes hex pairs such as "AB-CD-…"; the dashes are removed and the result is
    /// compared with the listed MD5, ignoring case.
    /// </summary>
    public static bool MatchesMd5(byte[] bytes, string md5)
    {
        using (var hasher = System.Security.Cryptography.MD5.Create())
        {
            return string.Equals(System.BitConverter.ToString(hasher.ComputeHash(bytes)).Replace("-", string.Empty), md5, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
