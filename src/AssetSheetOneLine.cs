/*
 * One row of the resource sheet: folder path, file name, MD5, size, and whether the file comes
 * from the package or the persistent data path.
 */
using UnityEngine;
public class AssetSheetOneLine
{
    public string path;         // 资源所在文件夹路径
    public string fileName;     // 资源文件名
    public string md5;          // 资源md5值
    public int size;
    public LoadArea loadType;

    public enum LoadArea
    {
        Package,                // 资源来源安装包
        Persistent,             // 资源来源persistentDataPath
    }

    public AssetSheetOneLine()
    {
        path = string.Empty;
        fileName = string.Empty;
        md5 = string.Empty;
        size = 0;
        loadType = LoadArea.Package;
    }

    public string GetFullPath()
    {
        return path + fileName;
    }

    /// <summary>
    /// Server path: the md5 takes the place of the file name.
    /// </summary>
    public string GetDownLoadMd5Path()
    {
        return path + md5;
    }
}
