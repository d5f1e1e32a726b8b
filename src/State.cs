/// <summary>
/// DownloadManager states set from outside it.
/// </summary>
public class State
{
    public const int ST_RES_DOWNLOAD_VERSION = DownloadManager.STATE_CHECKDOWNLOAD;
}
