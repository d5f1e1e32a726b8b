using FengBao_StaticData;
using UnityEngine;

/// <summary>
/// Plain holder for one daily instance entry; it has no logic, so every field is filled and read by
/// callers.
/// </summary>
public class DailyInstanceType
{
    /// <summary>
    /// 限制等级
    /// </summary>
    public int limitLevel;
    /// <summary>
    /// 名字
    /// </summary>
    public string name;
    /// <summary>
    /// 类型
    /// </summary>
    public int type;
    /// <summary>
    /// 系统面板显示小图标
    /// </summary>
    public int iconImage;
    /// <summary>
    /// 系统面板显示名字
    /// </summary>
    public int nameImage;
    /// <summary>
    /// 按钮选中贴图块
    /// </summary>
    public int backTexture;
    /// <summary>
    /// 开启时间
    /// </summary>
    public string OpenTimeStr;
    /// <summary>
    /// 开启事件内
    /// </summary>
    public bool isOpen;
}
