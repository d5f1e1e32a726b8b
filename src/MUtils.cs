/*
 * Static helper methods for a Unity game client. They cover time and duration formatting, vector
 * and string parsing, quality-indexed lookup tables, notice panels and currency checks that go
 * through the UI panel managers, and small LINQ-style enumerators. Most methods are independent,
 * but a few share state or conventions. PrintTimeSpend keeps its previous timestamp in static
 * fields. GetRandomInt creates one Random on first use. SetActive and IsActive both depend on the
 * ACTIVE_DISTANCE and ACTIVE_BASELINE constants. The JAVALong helpers all treat a long as
 * milliseconds counted from 1970-01-01, and two of them produce such values from the system clock.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public static class MUtils
{
    /// <summary>
    /// Zero means no earlier call has been recorded. This value is shared by every caller of
    /// PrintTimeSpend, so interleaved callers measure the gap since whichever call came last.
    /// </summary>
    private static float lastTime = 0f;
    private static float deltaTime = 0f;

    public static void PrintTimeSpend(string msg)
    {
        #region ----------Time Spend -------------
        // On the very first call nothing is logged; the call only stores the starting timestamp
        // for the next one.
        if (lastTime != 0)
        {
            deltaTime = Time.realtimeSinceStartup - lastTime;
            // Only gaps over 10 ms are logged. For example, calls at 2.000 s and 2.004 s stay
            // silent, while 2.000 s and 2.050 s log about 0.05.
            if(deltaTime > 0.01f)
            {
                Debug.Log(msg+" TimeSpend:" + deltaTime);
            }
        }

        // The timestamp is updated on every call, logged or not, so each measurement covers
        // exactly one call-to-call interval.
        lastTime = Time.realtimeSinceStartup;
        #endregion
    }

    //convert the long value from java to csharp DateTimes
    public static DateTime GetDateTimeByJAVALong(long javaTime)
    {
        // The epoch is built with an unspecified Kind, which ToLocalTime treats as UTC. Adding the
        // millisecond count to that local epoch therefore yields local wall-clock time.
        DateTime oldDate = new DateTime(1970, 1, 1);
        DateTime start = oldDate.ToLocalTime();  //转换为本地时区
        long lTime = start.Ticks;
        // One millisecond is 10,000 ticks, so javaTime = 1500 adds 15,000,000 ticks, which is 1.5
        // s after the local epoch.
        long lTimeTicks = 10000L * javaTime + lTime;
        DateTime dateTime = new DateTime(lTimeTicks);
        return dateTime;
    }

    //get time string by long.
    public static string GetTime(long timeStamp)
    {
        // This is the same local-epoch-plus-milliseconds conversion as GetDateTimeByJAVALong,
        // reached here through TimeZone.CurrentTimeZone.
        System.DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        System.TimeSpan toNow = new System.TimeSpan(timeStamp * 10000);   // 毫秒换算为ticks
        start = start.Add(toNow);
        // The result is a 4-digit year, 2-digit month and day, and 2-digit time fields, each date
        // part followed by its localized suffix. D2 zero-pads, so month 3 prints as "03".
        string dateTimeStr = string.Format("{0:D4}", start.Year) + StormLocalization.Get("Id_General_Year") + string.Format("{0:D2}", start.Month) + StormLocalization.Get("Id_General_Month") + string.Format("{0:D2}", start.Day) + StormLocalization.Get("UPPER_NUM_7") +
            string.Format("{0:D2}", start.Hour) + ":" +
            string.Format("{0:D2}", start.Minute) + ":" +
            string.Format("{0:D2}", start.Second);

        return dateTimeStr;
    }

    /// <summary>
    /// get the path of transform
    /// </summary>
    /// <param name="trans">trans</param>
    /// <returns></returns>
    public static string GetTransformPath(Transform trans)
    {
        // Walks parent links up to the root, prepending each name, and gives Root/Panel/Button for
        // a Button under Panel under Root. A null trans throws.
        string str = trans.name;
        while (trans.parent != null)
        {
            str = trans.parent.name + "/" + str;
            trans = trans.parent;
        }
        return str;
    }

    #region 快速排序
    /// <summary>
    /// Sorts the inclusive range [left, right] in place, so a whole list is sorted with
    /// QuickSort(list, 0, list.Count - 1). A range of zero or one element returns at once.
    /// </summary>
    public static void QuickSort<T>(List<T> array, int left, int right) where T : IComparable
    {
        int middle;
        if (left < right)
        {
            // After partitioning, the pivot sits at middle in its final position, so the two
            // recursive calls exclude that index.
            middle = GetMiddleFroQuickSort<T>(array, left, right);
            QuickSort<T>(array, left, middle - 1);
            QuickSort<T>(array, middle + 1, right);
        }
    }

    /// <summary>
    /// Partitions by moving values into a hole. The first element is taken out as key, leaving a
    /// hole at left. Then the right scan fills the hole from the right side, and the left scan
    /// fills the new hole from the left side. Traced on [3,1,2] with left 0 and right 2: 2 moves to
    /// index 0, the left scan stops at index 2, and key 3 is written there. The result is [2,1,3]
    /// and the method returns 2.
    /// </summary>
    public static int GetMiddleFroQuickSort<T>(List<T> array, int left, int right) where T : IComparable
    {
        T key = array[left];

        // Both scans use strict comparisons, so elements equal to the key stop a scan and get
        // moved across the split.
        while (left < right)
        {
            while (left < right && key.CompareTo(array[right]) < 0) right--;
            if (left < right)
            {
                array[left] = array[right];
                left++;
            }

            while (left < right && key.CompareTo(array[left]) > 0) left++;
            if (left < right)
            {
                array[right] = array[left];
                right--;
            }
            // Writing key into the current hole on every pass keeps every original value present
            // in the list. The last pass leaves key at the split index that is returned.
            array[left] = key;
        }
        return left;
    }
    #endregion

    public static bool isReconnect = false;
    public static EReconnectType reconnectType = EReconnectType.ReconnectWithLoginUI;

    /// <summary>
    /// Created lazily on the first GetRandomInt call and reused afterwards. Its seed is the clock's
    /// seconds field (0–59), so the sequence repeats whenever the first call lands on the same
    /// second.
    /// </summary>
    private static System.Random rand = null;
    /// <summary>
    /// 得到 [min, max) 之间的随机整数
    /// </summary>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static int GetRandomInt(int min, int max)
    {
        if (rand == null)
        {
            //随机种子
            rand = new System.Random(System.DateTime.Now.Second);
        }
        // The upper bound is exclusive: GetRandomInt(1, 4) yields 1, 2 or 3. min == max returns
        // min, and min > max throws ArgumentOutOfRangeException.
        int value = rand.Next(min, max);
        return value;
    }

    /// <summary>
    /// Piecewise-linear lookup. xArray must be ascending and the same length as yArray, and both
    /// arrays must be non-empty. Example: xArray {0,10,20}, yArray {0,100,400}, x = 15 picks
    /// segment 1, giving t = 0.5 and a result of 250.
    /// </summary>
    public static float Lerp(float x, float[] xArray, float[] yArray)
    {
        // Values below the first breakpoint are clamped to the first y.
        if (x <= xArray[0])
        {
            return yArray[0];
        }

        // Values above the last breakpoint are clamped to the last y.
        if (x >= xArray[xArray.Length - 1])
        {
            return yArray[yArray.Length - 1];
        }

        // Scans segments in order and uses the first one whose closed interval contains x, so an x
        // exactly on an inner breakpoint takes the earlier segment's end value.
        for (int i = 0; i < xArray.Length - 1; ++i)
        {
            if ((xArray[i] <= x) && (x <= xArray[i + 1]))
            {
                float dxRange = (float)xArray[i + 1] - (float)xArray[i];

                // A zero-width segment, from duplicate x values, would divide by zero, so it
                // returns that segment's first y instead.
                float lerpValue = (dxRange <= Mathf.Epsilon) ? 0 : (x - (float)xArray[i]) / dxRange;
                return Mathf.Lerp((float)yArray[i], (float)yArray[i + 1], lerpValue);
            }
        }

        // Reached only when no segment matched, for example when xArray is not ascending or x is
        // NaN.
        return yArray[0];
    }

    #region 计算相对于Y轴旋转的角度
    /// <summary>
    /// Returns the angle from `from` to `to` about the Y axis in the range [0, 360). Vector3.Angle
    /// alone is 0–180, and the dot-product test below picks the side.
    /// </summary>
    public static float RotationAngleByAxisY(Vector3 from, Vector3 to)
    {
        float rotationAngle = Vector3.Angle(from, to);
        // This is `from` turned 90° in the XZ plane. Example: from (1,0,0) gives (0,0,1), so to
        // (0,0,1) keeps 90 and to (0,0,-1) becomes 270.
        Vector3 cross = new Vector3(-from.z, 0.0f, from.x);
        if (Vector3.Dot(to, cross) < 0.0f)
        {
            // Targets on the negative side of the perpendicular get the reflex angle, matching the
            // direction RotateCounterClockwise turns.
            rotationAngle = 360.0f - rotationAngle;
        }
        return rotationAngle;
    }

    //逆时针旋转vector3
    public static Vector3 RotateCounterClockwise(Vector3 origin, float rotationAngle)
    {
        //角度转成弧度  
        float rad = rotationAngle * 3.14159265f / 180f;

        // Rotates only x and z; y is returned unchanged.
        float sin = Mathf.Sin(rad);
        float cos = Mathf.Cos(rad);

        // Standard 2D rotation in the XZ plane. Rotating (1,0,0) by 90 gives (0,0,1), which
        // inverts RotationAngleByAxisY((1,0,0),(0,0,1)) = 90.
        float tx = origin.x * cos - origin.z * sin;
        float ty = origin.z * cos + origin.x * sin;
        origin.x = tx;
        origin.z = ty;

        return origin;
    }
    #endregion

    #region 维度转换

    /// <summary>
    /// 策划的维度 是 Z  程序的Y
    /// </summary>
    /// <param name="combStr"></param>
    /// <returns></returns>
    public static Vector3 GetVector3FromCombStr(string combStr)
    {
        // Spaces, ASCII parentheses and full-width commas are normalized before splitting, so "(1,
        // 2，3)" becomes "1,2,3". Fewer than three parts throws, and extra parts are ignored.
        Vector3 res = Vector3.zero;

        //“(”和“)”的处理比较恶心。。。。

        //随时变成，
        //暂时清空空格, lua 非要弄个空格回来。。。

        string[] strArr = combStr.Replace(" ", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty).Replace("，", ",").Split(new char[] { ',' });
        // float.Parse uses the current culture's number format, and a non-numeric part throws
        // FormatException.
        res.x = float.Parse(strArr[0]);
        res.y = float.Parse(strArr[1]);
        res.z = float.Parse(strArr[2]);
        return res;
    }

    public static Vector2 GetVector2FromCombStr(string combStr)
    {
        Vector2 res = Vector2.zero;
        // Null or empty input returns Vector2.zero instead of throwing, unlike the Vector3
        // variant.
        if (combStr != null && combStr != string.Empty)
        {
            //随时变成，
            //暂时清空空格, lua 非要弄个空格回来。。。
            string[] strArr = combStr.Replace("）", string.Empty).Replace("（", string.Empty).Replace(" ", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty).Replace("，", ",").Replace(" ", string.Empty).Split(new char[] { ',' });
            // This variant also strips full-width parentheses. Only the first two parts are read.
            res.x = float.Parse(strArr[0]);
            res.y = float.Parse(strArr[1]);
        }

        return res;
    }
	#endregion

    //秒表格式 00:00:00
    public static string GetHourMinuteSecondString(long t)
    {
        // t is in milliseconds. Hours are not wrapped at 24: 3,723,000 ms gives "01:02:03", and
        // 90,000,000 ms gives "25:00:00".
        long tHour = t / 3600000;
        long tMinute = t % 3600000 / 60000;
        long tSecond = t % 60000 / 1000;

        return string.Format("{0:00}:{1:00}:{2:00}", tHour, tMinute, tSecond);
    }

    //秒表格式 00:00
    public static string GetMinuteSecondString(long t)
    {
        // Minutes are not capped at 59: 3,723,000 ms gives "62:03". An int argument binds to this
        // long (milliseconds) overload rather than the float (seconds) one.
        long tMinute = t / 60000;
        long tSecond = t % 60000 / 1000;

        return string.Format("{0:00}:{1:00}", tMinute, tSecond);
    }

    //秒表格式 00:00:00
    public static string GetTimeString(float t)
    {
        // Here t is in seconds and the fraction is truncated: 3725.9 becomes 3725, which is 1 h, 2
        // min and 5 s, giving "01:02:05".
        int time = (int)t;
        int hour = time / 3600;
        int min = (time - hour * 3600) / 60;

        string dateTimeStr = string.Format("{0:D2}", hour) + ":" +
            string.Format("{0:D2}", min) + ":" +
            string.Format("{0:D2}", time % 60);
        return dateTimeStr;
    }

    //秒表格式 00:00
    public static string GetMinuteSecondString(float t)
    {
        // Seconds overload: 125.7 becomes 125, giving "02:05". Call it with a float argument,
        // because an int argument selects the millisecond overload instead.
        int time = (int)t;
        int min = time / 60;
        int sec = time % 60;

        string dateTimeStr = string.Format("{0:D2}", min) + ":" +
            string.Format("{0:D2}", sec);
        return dateTimeStr;
    }

    //格式化时间。。。返回格式 yyyy年MM月dd日HH:mm:ss
    public static string GetDateTimeString(long t)
    {
        // t is a raw DateTime tick count (100 ns units), not Java milliseconds like the other
        // long-taking time helpers.
        DateTime date = new DateTime(t);
        string dateTimeStr = string.Format("{0:D4}", date.Year) + "年" +
            string.Format("{0:D2}", date.Month) + "月" +
            string.Format("{0:D2}", date.Day) + "日" +
            string.Format("{0:D2}", date.Hour) + ":" +
            string.Format("{0:D2}", date.Minute) + ":" +
            string.Format("{0:D2}", date.Second);
        return dateTimeStr;
    }

    //刑天计划，百团大战的时候。。显示掉血比例
    public static string GetPercentString(int up, float under)
    {
        // No ×100 is applied, so callers pass values already scaled to percent: 25 / 4f prints
        // "6.25%". N2 adds group separators above 999.
        return string.Format("{0:N2}", up / under) + "%";
    }

    public static string GetPercentString(float up, float under)
    {
        return string.Format("{0:N2}", up / under) + "%";
    }
    public static string GetPercentString(float up)
    {
        // Divides by 100 and keeps one decimal: 1234 gives "12.3%".
        return string.Format("{0:N1}", up / 100) + "%";
    }


    #region encapsulation GameObject
    /// <summary>
    /// 为了方便GUI系统，需要重新修改layer,方便F7的quadcamera进行处理.这里默认GUI的layer是Layer_NGUI
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="layer"></param>
    public static void SetAllChildLayer(Transform parent, int layer)
    {
        // Recurses depth-first, so every descendant, including inactive ones, gets the layer.
        parent.gameObject.layer = layer;
        foreach (Transform child in parent)
        {
            SetAllChildLayer(child, layer);
        }
    }
    /// <summary>
    /// 为了方便异步加载提供的方法，通过递归.调用外部传来的visitFunc实现异步操作。由于这个系统方法采用递归，所以请自行控制然后进行结束
    /// </summary>
    /// <param name="root"></param>
    /// <param name="visitFunc"></param>
    public static void TraverseGameObjectTree(GameObject root, System.Action<GameObject> visitFunc)
    {
        // Pre-order traversal: a node is visited before its children, and a null visitFunc still
        // walks the whole tree.
        if (visitFunc != null)
        {
            visitFunc(root);
        }
        foreach (Transform child in root.transform)
        {
            TraverseGameObjectTree(child.gameObject, visitFunc);
        }
    }

    /// <summary>
    /// 打乱列表
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="list"></param>
    public static void Shuffle<T>(List<T> list)
    {
        // Each position is swapped with a random index anywhere in the list; Unity's int
        // Random.Range excludes its upper bound. An empty list is left untouched.
        for (int i = 0; i < list.Count; i++)
        {
            int r = UnityEngine.Random.Range(0, list.Count);
            T temp = list[i];
            list[i] = list[r];
            list[r] = temp;
        }
    }
    //获取直接子节点上第一个找到的component
    public static T GetComponentInChildren<T>(GameObject parent) where T : Component
    {
        // Checks only direct children in sibling order; the parent itself and deeper descendants
        // are not searched. Returns null when none has a T.
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            Transform t = parent.transform.GetChild(i);
            T component = t.gameObject.GetComponent<T>();
            if (component != null)
            {
                return component;
            }
        }
        return null;
    }
    #endregion
    #region customed here.

    // 筛选
    public static IEnumerable<TSource> Where<TSource>(IEnumerable<TSource> source, Func<TSource, bool> predicate)
    {
        // This is an iterator, so nothing runs, including argument use, until the result is
        // enumerated, and the predicate is re-run on each enumeration.
        foreach (TSource item in source)
        {
            if (predicate(item))
            {
                yield return item;
            }
        }
    }

    // 取出第一个记录
    public static TSource FirstOrDefault<TSource>(IEnumerable<TSource> source)
    {
        // Returns on the first element. An empty source gives default(TSource), which cannot be
        // told apart from a first element equal to the default.
        foreach (TSource item in source)
        {
            return item;
        }
        return default(TSource);
    }

    // 求最大值
    public static TSource Max<TSource>(IEnumerable<TSource> source) where TSource : IComparable
    {
        // An empty source returns default(TSource). The strict comparison keeps the earliest of
        // tied maxima, so {3,7,7,2} returns the first 7.
        bool first = true;
        TSource max = default(TSource);
        foreach (TSource item in source)
        {
            if (first || max.CompareTo(item) < 0)
            {
                max = item;
            }
            first = false;
        }
        return max;
    }

    // 求最小值
    public static TSource Min<TSource>(IEnumerable<TSource> source) where TSource : IComparable
    {
        // Mirrors Max: empty gives default(TSource), and the first of tied minima wins.
        bool first = true;
        TSource min = default(TSource);
        foreach (TSource item in source)
        {
            if (first || min.CompareTo(item) > 0)
            {
                min = item;
            }
            first = false;
        }
        return min;
    }

    // 连接两个数组
    public static IEnumerable<TSource> Concat<TSource>(IEnumerable<TSource> first, IEnumerable<TSource> second)
    {
        // Lazily yields all of `first`, then all of `second`; neither sequence is read until
        // enumeration.
        foreach (TSource item in first)
        {
            yield return item;
        }

        foreach (TSource item in second)
        {
            yield return item;
        }
    }
    #endregion
    //Base64编码与解码
    public static string EncodeBase64(System.Text.Encoding encode, string source)
    {
        // The text is turned into bytes before the try, so only the Base64 step falls back. UTF-8
        // "abc" encodes to "YWJj".
        byte[] bytes = encode.GetBytes(source);
        try
        {
            return Convert.ToBase64String(bytes);
        }
        catch
        {
            // If conversion fails, the original text is returned unchanged.
            return source;
        }
    }

    public static string EncodeBase64(string source)
    {
        return EncodeBase64(System.Text.Encoding.UTF8, source);
    }

    public static string DecodeBase64(System.Text.Encoding encode, string result)
    {
        string decode = string.Empty;
        // This conversion sits outside the try, so malformed Base64 raises FormatException to the
        // caller.
        byte[] bytes = Convert.FromBase64String(result);
        try
        {
            decode = encode.GetString(bytes);
        }
        catch
        {
            // Only a failure while turning bytes into text falls back to returning the input
            // string.
            decode = result;
        }
        return decode;
    }

    public static string DecodeBase64(string result)
    {
        return DecodeBase64(System.Text.Encoding.UTF8, result);
    }


    //用于显示调试信息。只显示横向切面的线
    public static void DrawRound(Vector3 center, float r)
    {
        // Draws a circle of radius r in the XZ plane around center, as 360 Gizmos line segments.
        // Gizmos drawing only shows when called from a gizmo callback such as OnDrawGizmos.
        Vector3 v1 = Vector3.zero;
        Vector3 v0 = Vector3.zero;
        for (float i = 0; i < 6.2831855f; i = i + (6.2831855f / 360)) //6.2831855f==Mathf.PI * 2.0F
        {
            float x = r * Mathf.Cos(i);
            float z = r * Mathf.Sin(i);
            Vector3 v2 = new Vector3(x, 0, z);
            // The first sample only records the starting point; each later sample draws a segment
            // from the previous point.
            if (i == 0)
            {
                v0 = v2;
            }
            else
            {
                Gizmos.DrawLine(v1 + center, v2 + center);
            }
            v1 = v2;
        }
        // Closes the circle from the last sample back to the first.
        Gizmos.DrawLine(v0 + center, v1 + center);
    }


    #region 品质颜色值
    /// <summary>
    /// 使用多种品质颜色可以用此方法
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static Color GetQualityColor(int quality)
    {
        // Any quality outside the table falls back to entry 0 rather than throwing.
        if (quality < 0 || quality >= qualityList.Length)
        {
            return qualityList[0];
        }
        else
        {
            return qualityList[quality];
        }
    }

    /// <summary>
    /// Components are 0–255 byte values scaled to Unity's 0–1 range. This table is separate from
    /// the string table in GetHeroQualityColor, so editing one does not change the other.
    /// </summary>
    private static Color[] qualityList = new Color[]
    {
        new Color(0xE / 255.0f, 0xED / 255.0f, 0x00 / 255.0f),
        new Color(0xE / 255.0f, 0xED / 255.0f, 0x00 / 255.0f),
        new Color(0x00 / 255.0f, 0xDE / 255.0f, 0xF2 / 255.0f),
        new Color(0xFC / 255.0f, 0x62 / 255.0f, 0xEB / 255.0f),
        new Color(0xFF / 255.0f, 0x4C / 255.0f, 0x46 / 255.0f),
        new Color(0xFF / 255.0f, 0xFF / 255.0f, 0x00 / 255.0f),//黄
        new Color(0xFF / 255.0f, 0x7D / 255.0f, 0x00 / 255.0f),//橙
    }; 

    /// <summary>
    /// 英雄品质颜色
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static string GetHeroQualityColor(int quality)
    {
        // The array is rebuilt on each call. Out-of-range quality returns entry 0, as in the other
        // lookups below.
        string[] qualityList = new string[]
        {
            "[ffffff]",
            "[0eed00]",
            "[00def2]",
            "[fc62eb]",
            "[ff4c46]",
            "[ffff00]",//黄，（英雄品质）
            "[ff7d00]"//橙
        };
        if (quality < 0 || quality >= qualityList.Length)
        {
            return qualityList[0];
        }
        else
        {
            return qualityList[quality];
        }
    }

    /// <summary>
    /// 道具颜色，和英雄颜色一样
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static string GetItemQualityColor(int quality)
    {
        return GetHeroQualityColor(quality);
    }
    #endregion

    /// <summary>
    /// 道具品质背景
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static string GetQualityBgName(int quality, bool isGoldPurple = false)
    {
        string[] nameList = new string[]
        {
            "kuang_empty",
            "BG_kuang_1",
            "BG_kuang_2",
            "BG_kuang_3",
            "BG_kuang_4",
            "BG_kuang_5",
            "BG_kuang_6"
        };
        // Entries 0–6 are valid; anything else maps to entry 0.
        if (quality < 0 || quality >= nameList.Length)
        {
            return nameList[0];
        }
        else
        {
            return nameList[quality];
        }
    }


    public static string GetHeroCardQualityFrame(int quality)
    {
        string[] nameList = new string[]
        {
            "BG_SCard_1",//白
            "BG_SCard_1",//绿
            "BG_SCard_2",//蓝
            "BG_SCard_3",//紫
            "BG_SCard_4",//红
            "BG_SCard_5",//黄
            "BG_SCard_6",//橙
            "BG_SCard_7"//金紫
        };
        // This table has 8 entries, so quality 7 is valid here but falls back to entry 0 in the
        // 7-entry tables.
        if (quality < 0 || quality >= nameList.Length)
        {
            return nameList[0];
        }
        else
        {
            return nameList[quality];
        }
    }


    public static string GetFragmentQualityBgName(int quality, bool isGoldPurple = false)
    {
        // When isGoldPurple is set, the fixed name is returned before quality is even checked.
        if (isGoldPurple)
        {
            return "BG_kuang_piece_4_1";
        }
        string[] nameList = new string[]
        {
            "BG_kuang_piece_1",
            "BG_kuang_piece_1",
            "BG_kuang_piece_2",
            "BG_kuang_piece_3",
            "BG_kuang_piece_4",
            "BG_kuang_piece_5",
            "BG_kuang_piece_6"
        };
        if (quality < 0 || quality >= nameList.Length)
        {
            return nameList[0];
        }
        else
        {
            return nameList[quality];
        }
    }

    public static string GetCardQualityBgName(int quality, bool isGoldPurple = false)
    {
        if (isGoldPurple)
        {
            return "BG_SCard_4_1";
        }
        string[] nameList = new string[]
        {
            "kuang_empty",
            "BG_SCard_1",
            "BG_SCard_2",
            "BG_SCard_3",
            "BG_SCard_4",
            "BG_SCard_5",
            "BG_SCard_6",
            "BG_SCard_7"
        };
        if (quality < 0 || quality >= nameList.Length)
        {
            return nameList[0];
        }
        else
        {
            return nameList[quality];
        }
    }

    public static string GetCardFragmentQualityBgName(int quality)
    {
        string[] nameList = new string[]
        {
            "kuang_empty",
            "BG_SCard_1_S",
            "BG_SCard_2_S",
            "BG_SCard_3_S",
            "BG_SCard_4_S",
            "BG_SCard_5_S",
            "BG_SCard_6_S",
            "BG_SCard_7_S"
        };
        if (quality < 0 || quality >= nameList.Length)
        {
            return nameList[0];
        }
        else
        {
            return nameList[quality];
        }
    }

    public static string GetQualityBarName(int quality)
    {
        string[] nameList = new string[]
        {
            "Card_up_1",
            "Card_up_1",
            "Card_up_2",
            "Card_up_3",
            "Card_up_4",
            "Card_up_5"
        };
        // This table has only 6 entries (0–5), so quality 6 or 7 returns entry 0 here.
        // GetQualityBorderName has the same limit.
        if (quality < 0 || quality >= nameList.Length)
        {
            return nameList[0];
        }
        else
        {
            return nameList[quality];
        }
    }

    public static string GetQualityBorderName(int quality)
    {
        string[] nameList = new string[]
        {
            "Bg_kong_1" ,
            "Bg_kong_1",
            "Bg_kong_2",
            "Bg_kong_3",
            "Bg_kong_4",
            "Bg_kong_5" 
        };
        if (quality < 0 || quality >= nameList.Length)
        {
            return nameList[0];
        }
        else
        {
            return nameList[quality];
        }
    }

    public static int GetHeroBigQualityBorderID(int quality, bool isGoldPurple)
    {
        // The gold-purple flag overrides quality. Qualities 0–2 share one ID, and out-of-range
        // values fall back to that same ID.
        if (isGoldPurple)
        {
            return 9800205;
        }
        int[] nameList = new int[]
        {
            9800202 ,
            9800202,
            9800202,
            9800203,
            9800204,
            9800206,
            9800207,
            9800208 
        };
        if (quality < 0 || quality >= nameList.Length)
        {
            return nameList[0];
        }
        else
        {
            return nameList[quality];
        }
    }
    /*英雄类型图标*/
    public static string GetHeroTypeIconName(int nType)
    {
        string[] nameList = new string[]
        {
            "BZ_TY_attack",
            "BZ_TY_attack",
            "BZ_TY_defense",
            "BZ_TY_aid",
            "BZ_TY_attack_maney"
        };
        if (nType < 0 || nType >= nameList.Length)
        {
            return nameList[0];
        }
        else
        {
            return nameList[nType];
        }
    }

    /// <summary>
    /// 麒麟纹章等级图片
    /// </summary>
    /// <param name="grade"></param>
    /// <returns></returns>
    public static string GetBeastMarkName(int grade)
    {
        string[] nameList = new string[]
        {
            "bg_GodBeast_2", //白
            "bg_GodBeast_2", //绿
            "bg_GodBeast_2", //蓝
            "bg_GodBeast_3", //紫
            "bg_GodBeast_4", //红
            "bg_GodBeast_5", //黄
            "bg_GodBeast_6" //橙
        };
        if (grade < 0 || grade >= nameList.Length)
        {
            return nameList[0];
        }
        else
        {
            return nameList[grade];
        }
    }

    public static string GetBeastOrderSpriteName(int order)
    {
        string spriteName = string.Empty;
        // Orders below 10 are zero-padded to two digits: 7 gives "headgrade_07" and 12 gives
        // "headgrade_12". GetPetAdvanceSpriteName uses the same rule.
        if (order < 10)
        {
            spriteName = "headgrade_0" + order;
        }
        else
        {
            spriteName = "headgrade_" + order;
        }
        return spriteName;
    }


    public static string GetPetAdvanceSpriteName(int order)
    {
        string spriteName = string.Empty;
        if (order < 10)
        {
            spriteName = "grade_0" + order;
        }
        else
        {
            spriteName = "grade_" + order;
        }
        return spriteName;
    }

    /*英雄类型名字*/
    public static string GetHeroTypeName(int nType)
    {
        // The localization key is built by appending the number: nType 2 looks up
        // "HeroTypePromptName2".
        return StormLocalization.Get("HeroTypePromptName" + nType);
    }

    /*英雄类型描述*/
    public static string GetHeroTypeContent(int nType)
    {
        return StormLocalization.Get("HeroTypePromptText" + nType);
    }

    public static bool IsEquip(EmEquipPosition type)
    {
        // Every position except these three counts as equipment, including enum values added
        // later.
        if(type == EmEquipPosition.HUFU || type == EmEquipPosition.FABAO || type == EmEquipPosition.JINGYANSHIPING)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public static bool HaveWifi()
    {
        // True only for local-area reachability. A carrier data connection returns false here, but
        // true from HaveNetwork.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool HaveNetwork()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public static void ShowNotice(string info, GameObject HandleObj = null, string OkFuncName = "", string CancelFuncName = "",string okbtnText="",string cancelText="")
    {
        // The panel receives its arguments positionally: text, handler object, OK and cancel
        // method names, then the two button texts. The order must match what UILogPanel reads.
        UIPanelManagerGlobal.instance.OpenPanel("Global/UILogPanel", new object[] { info, HandleObj, OkFuncName, CancelFuncName, okbtnText, cancelText});
    }

    public static void ShowNotice(string info, UILogPanel.handlefunc okfunc, UILogPanel.handlefunc cancelfunc,string okbtnText,string cancelText)
    {
        // Handler slots are passed as null and delegates are attached afterwards with
        // SetClickFunc, so this depends on OpenPanel returning the UILogPanel instance.
        UILogPanel obj = UIPanelManagerGlobal.instance.OpenPanel("Global/UILogPanel", new object[] { info, null, null, null ,okbtnText,cancelText}) as UILogPanel;
        obj.SetClickFunc(okfunc, cancelfunc);
    }

    public static void ShowNotice(string info, UILogPanel.handlefunc okfunc, UILogPanel.handlefunc cancelfunc = null)
    {
        UILogPanel obj = UIPanelManagerGlobal.instance.OpenPanel("Global/UILogPanel", new object[] { info, null, null, null }) as UILogPanel;
        obj.SetClickFunc(okfunc, cancelfunc);
    }

    public static void ShowNoticeWithoutCancel(string info, UILogPanel.handlefunc okfunc)
    {
        // This passes string.Empty rather than null for the handler-name slots, which is the only
        // argument difference from the three-argument overload.
        UILogPanel obj = UIPanelManagerGlobal.instance.OpenPanel("Global/UILogPanel", new object[] { info, null, string.Empty, string.Empty}) as UILogPanel;
        obj.SetClickFunc(okfunc, null);
    }

    public static string FormatNumber(long number)
    {
        // Below 100,000 the number prints in full; negative values always take this branch.
        if (number < 100000)
        {
            return number.ToString();
        }
        else if (number < 1000000)
        {
            // Truncates to thousands, then shows one decimal in units of 10,000: 123,456 becomes
            // 123, then 12.3. "G" drops a trailing zero, so 120,000 prints as 12.
            number /= 1000;
            return string.Format(StormLocalization.Get("wan"), (number * 1.0f / 10).ToString("G"));
        }
        else if (number < 100000000)
        {
            // Integer division, so 12,345,678 shows as 1234 in units of 10,000, with no decimal.
            return string.Format(StormLocalization.Get("wan"), (number / 10000).ToString());
        }
        else if (number < 1000000000)
        {
            number /= 1000000;
            // Two decimals in units of 100,000,000: 123,456,789 becomes 123, then 1.23. Digits are
            // truncated, not rounded.
            return string.Format(StormLocalization.Get("yi"), (number * 1.0f / 100).ToString("G"));
        }
        else if (number < 10000000000)
        {
            number /= 10000000;
            // One decimal in units of 100,000,000: 1,234,567,890 becomes 123, then 12.3.
            return string.Format(StormLocalization.Get("yi"), (number * 1.0f / 10).ToString("G"));
        }
        else
        {
            // Values of 10^10 and above show whole units of 100,000,000.
            return string.Format(StormLocalization.Get("yi"), (number / 100000000).ToString());
        }
    }

    public static bool ShowGCMessageError(int feedback)
    {
        // Code 1000 is the only one that returns false and shows nothing; every other code opens a
        // notice and returns true.
        if (feedback == 1000)
            return false;

        // The forced-input panel is hidden before any notice opens, whether or not the code is in
        // the table.
        ForceInputCtrl.ShowForceInputPanel(false);

        ErrorTemplateVO errvo = ErrorTemplateVODataCenter.GetTemplateVO(feedback, true);
		if (errvo != null)
		{
			TDDebug.LogNet("feedback=" + feedback + " Error:" + errvo.display, DebugLevel.Info);

            // These three codes attach the OK button to the method named
            // SendMessageCallReturnTOLogin on Main's GameObject.
            if (feedback == -1087)
            {
                ShowNotice(errvo.display, (Main.GetInstance()).gameObject, "SendMessageCallReturnTOLogin", string.Empty, string.Empty, string.Empty);
            }
            else if (feedback == -1098)
			{
				ShowNotice(errvo.display, (Main.GetInstance()).gameObject, "SendMessageCallReturnTOLogin", string.Empty, string.Empty, string.Empty);
			}
            else if (feedback == -1428)
			{
				ShowNotice(errvo.display, (Main.GetInstance()).gameObject, "SendMessageCallReturnTOLogin", string.Empty, string.Empty, string.Empty);
			}
            else if (feedback == -1038)
            {
                // After the notice, the cached chip list is cleared and fetched again from the
                // server.
                ShowNotice(errvo.display, (GameObject)null, string.Empty, string.Empty, string.Empty, string.Empty);
                OrnamentDataCenter.ornamentsChipLst.Clear();
                OrnamentCGMessage.CG_Get_OrnamentsChipList(true);
            }
            else if (feedback == -1279)
            {
                // This code shows localized club text instead of the table's display text, and
                // routes OK to ReturnToCityScene.
                ShowNotice(StormLocalization.Get("Club_You_Exited_Club"), (Main.GetInstance()).gameObject, "ReturnToCityScene", string.Empty, string.Empty, string.Empty);
            }
            else if (feedback == -1216)
            {
                ShowNotice(errvo.display, (GameObject)null, string.Empty, string.Empty, string.Empty, string.Empty);
                // Also closes the club-add panel on the local panel manager.
                UIPanelManagerLocal.instance.ClosePanel("City/ClubAddUIPanel");
            }
            else
            {
                ShowNotice(errvo.display, (GameObject)null, string.Empty, string.Empty, string.Empty, string.Empty);
			}
		}
		else
		{
			// Codes missing from the table still reach the user, as a localized prefix followed by
			// the raw number.
			Debug.LogError ("error code not exist in staticDataCenter's table : " + feedback);
            ShowNotice(StormLocalization.Get("Server_ErrorCode") + feedback.ToString(), (GameObject)null, string.Empty, string.Empty, string.Empty, string.Empty);
		}

		return true;
    }

    public static void SetActive(Transform trans, bool bActive)
    {
        // Shows or hides by sliding the transform along local x instead of toggling the
        // GameObject, so its components keep running. The guards stop repeated calls from shifting
        // it twice.
        if (bActive)
        {
            if (IsActive(trans))
            {
                return;
            }

            Vector3 pos = trans.localPosition;
            pos.x -= ACTIVE_DISTANCE;
            trans.localPosition = pos;
        }
        else
        {
            if (!IsActive(trans))
            {
                return;
            }

            Vector3 pos = trans.localPosition;
            pos.x += ACTIVE_DISTANCE;
            trans.localPosition = pos;
        }
    }

    public static bool IsActive(Transform trans)
    {
        // Active means local x is below 10,000. With ACTIVE_DISTANCE 20,000, an object at x = 0
        // moves to 20,000 when hidden and returns to 0 when shown. Any object placed at x ≥ 10,000
        // reads as hidden.
        return (trans.localPosition.x < ACTIVE_BASELINE);
    }

    

    //获得当前时间戳
    public static long GetUtcDateTimeJAVALong()
    {
        // 621355968000000000 is DateTime(1970,1,1).Ticks, so this returns milliseconds since the
        // Unix epoch in UTC.
        return ((DateTime.UtcNow.Ticks - 621355968000000000) / 10000);
    }

    public static long GetLocalDateTimeJAVALong()
    {
        // Same count, but taken from local wall-clock time, so it differs from the UTC version by
        // the local offset.
        return ((DateTime.Now.Ticks - 621355968000000000) / 10000);
    }

    public static string GetTimeStringByJAVALong(long javaTime, string format = "yyyy/MM/dd HH:mm:ss")
    {
        DateTime oldDate = new DateTime(1970, 1, 1);
        DateTime start = oldDate.ToLocalTime();  //转换为本地时区
        long lTime = start.Ticks;
        long lTimeTicks = 10000L * javaTime + lTime;
        DateTime dateTime = new DateTime(lTimeTicks);
        string str = string.Empty;
        // The format is spliced into a composite format string. In custom formats '/' and ':'
        // become the current culture's date and time separators.
        str = string.Format("{0:" + format + "}", dateTime);
        return str;
    }


    public static string GetTimeFormat(long timeStamp,bool y = true,bool m = true,bool d = true,bool h = true,bool mi = true,bool s = true)
    {
        System.DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        System.TimeSpan toNow = new System.TimeSpan(timeStamp * 10000);   // 毫秒换算为ticks
        start = start.Add(toNow);
        // Each flag drops one part. Minute and second carry their own leading ":", so h = false
        // with mi and s on gives ":MM:SS". The year suffix key differs from the one GetTime uses.
        string dateTimeStr = (y? (string.Format("{0:D4}", start.Year) + StormLocalization.Get("Id_General_Time_Year")):string.Empty) +(m? (string.Format("{0:D2}", start.Month) + StormLocalization.Get("Id_General_Time_Month")):string.Empty) + (d? (string.Format("{0:D2}", start.Day) + StormLocalization.Get("UPPER_NUM_7")):string.Empty)  +(h? (string.Format("{0:D2}", start.Hour)):string.Empty) + (mi? (":" + string.Format("{0:D2}", start.Minute)):string.Empty) + (s? (":" + string.Format("{0:D2}", start.Second)):string.Empty);

        return dateTimeStr;
    }

    public static int GetTimeDurationCompareNow(long javaTime, EmTimeType type = EmTimeType.DAY)
    {
        // javaTime is treated as UTC milliseconds. Abs makes past and future gaps give the same
        // result.
        long tspace = 10000L * (GetUtcDateTimeJAVALong() - javaTime);
        // Making a TimeSpan from the gap gives whole days, hours and minutes for any length of
        // gap.
        TimeSpan tDate = new TimeSpan(System.Math.Abs(tspace));
        switch (type)
        {
            // Gap of 26 h 30 min: DAY gives 1 (whole days only), HOUR gives 26, and MINUTE gives
            // 1590. Totals are truncated by the int cast.
            case EmTimeType.DAY:
                return tDate.Days;
            case EmTimeType.HOUR:
                return (int)tDate.TotalHours;
            case EmTimeType.MINUTE:
                return (int)tDate.TotalMinutes;
            default:
                return tDate.Days;
        }
    }

    public static string GetTimeStringByCSHARP(DateTime time)
    {
        return time.ToString("yyyy/MM/dd HH:mm:ss");
    }

    //格式:   xxx天x小时
    public static string GetDayHour(int seconds)
    {
        // Leftover minutes and seconds are dropped first: 93,659 s gives 26 h, which is day 1 and
        // hour 02.
        seconds /= 3600;
        int day = seconds/24;
        int hour = seconds%24;

        return string.Format("{0}天{1:D2}小时", day, hour);
    }

    /// <param name="seconds">S</param>
    public static string GetHourMinSecond(int seconds)
    {
        // Whole days are discarded: 90,061 s leaves 3661, giving "01:01:01".
        seconds = seconds % (3600 * 24);
        int hour = seconds / 3600;
        seconds = seconds % 3600;
        int min = seconds / 60;
        int second = seconds % 60;

        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, min, second);
    }

    public static string GetHeroAttibuteName(EmHeroAttributes attr, bool colon = false)
    {
        string attrName = null;

        switch (attr)
        {
            case EmHeroAttributes.HP:
                attrName = StormLocalization.Get("Id_General_Hp3");
                break;
            case EmHeroAttributes.Attack:
                attrName = StormLocalization.Get("Id_General_Attack2");
                break;
            case EmHeroAttributes.MagDefense:
                attrName = StormLocalization.Get("Id_General_MagDefense2");
                break;
            case EmHeroAttributes.PhyDefense:
                attrName = StormLocalization.Get("Id_General_PhyDefense2");
                break;
            case EmHeroAttributes.Dodge:
                attrName = StormLocalization.Get("Id_General_Dodge2");
                break;
            case EmHeroAttributes.Critical:
                attrName = StormLocalization.Get("Id_General_Critical2");
                break;
            case EmHeroAttributes.HitRate:
                attrName = StormLocalization.Get("Id_General_HitRate2");
                break;  
            case EmHeroAttributes.Tenacity:
                attrName = StormLocalization.Get("Id_General_Tinacity2");
                break;
            case EmHeroAttributes.Parry:
                attrName = StormLocalization.Get("Id_General_Parry2");
                break;
            case EmHeroAttributes.Storm:
                attrName = StormLocalization.Get("Id_General_Storm2");
                break;
            case EmHeroAttributes.FinalAttack:
                attrName = StormLocalization.Get("Id_HeroSystem_FinalAttack2");
                break;
            case EmHeroAttributes.FinalDefense:
                attrName = StormLocalization.Get("Id_HeroSystem_FinalDefense2");
                break;
        }
        // Enum values without a case leave attrName null and produce the literal "Error"; the
        // colon option appends the localized colon.
        if(attrName != null)
        {
            return colon ? attrName + StormLocalization.Get("Id_General_Colon") : attrName;
        }
        else
        {
            return "Error";
        }
    }

    public static void UpdateCDTime(ref long cdTime, ref float lastUpdateTime)
    {
        // cdTime is in milliseconds, while lastUpdateTime is in Time.time seconds, which is scaled
        // game time and stops while timeScale is 0.
        float curTime = Time.time;
        if (cdTime > 0)
        {
            // Example: cd 5000 ms, last update 10.00 s, now 10.25 s. That subtracts 250 ms,
            // leaving 4750, and the result never goes below 0.
            cdTime -= (long)((curTime - lastUpdateTime) * 1000);
            if (cdTime < 0)
            {
                cdTime = 0;
            }
        }
        // The reference time advances even when the cooldown is already 0, so restarting a
        // cooldown later does not subtract the idle time.
        lastUpdateTime = curTime;
    }

    //获取时间戳
    public static long GetTimeStamp()
    {
        // Seconds since the Unix epoch in UTC. Convert.ToInt64 rounds the double instead of
        // truncating, so 12.6 s becomes 13.
        return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);            
    }
    


    /// <summary>
    /// MD5编码并截取中间的8字节
    /// </summary>
    /// <param name="ConvertString"></param>
    /// <returns></returns>
    public static string GetMd5Str(string ConvertString)
    {
        System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        // Takes bytes 4–11 of the 16-byte hash as dash-separated uppercase hex, and removing the
        // dashes leaves 16 characters. Encoding.Default varies by runtime and platform, so
        // non-ASCII input may hash differently.
        string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)), 4, 8);
        t2 = t2.Replace("-", "");
        return t2;
    }

    //获得16位md5
    public static string Get16Md5Str(string ConvertString)
    {
        System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        // Same 8-byte slice as GetMd5Str, lower-cased, so the two differ only in letter case.
        string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)), 4, 8);
        t2 = t2.Replace("-", "");
        t2 = t2.ToLower();
        return t2;
    }

    public static bool IsTelePhone(string str_handset)
    {
        // Requires exactly 11 characters. The pattern then means a leading '1' followed by ten
        // digits.
        if ((!string.IsNullOrEmpty(str_handset)) && str_handset.Length == 11)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(str_handset, @"^[1]+\d{10}");
        }
        else
        {
            return false;
        }
    }

    public static bool IsNumber(string str_number)
    {
        // The * quantifier lets an empty string match, so "" returns true; null throws
        // ArgumentNullException.
        return System.Text.RegularExpressions.Regex.IsMatch(str_number, @"^[0-9]*$"); ;
    }

    public static bool IsChinese(string str)
    {
        // Anchored only at the end: any string ending in one or more characters from U+4E00–U+9FA5
        // matches, even with Latin text before them.
        return System.Text.RegularExpressions.Regex.IsMatch(str, @"[\u4e00-\u9fa5]+$");
    }

    public static int PraseInt(string str, int defValue)
    {
        try
        {
            // Surrounding whitespace is ignored: " 42 " parses as 42. A null str throws here, and
            // the catch turns that into defValue.
            str = str.Trim();
            if (string.IsNullOrEmpty(str))
            {
                return defValue;
            }

            // Non-numeric text and out-of-range values throw, and are caught below and answered
            // with defValue plus an error log.
            return System.Convert.ToInt32(str);
        }
        catch (System.Exception e)
        {
            Debug.LogError("Exception str=" + str + " " + e.ToString());

            return defValue;
        }
    }

    public static int GetCharactorCount(string str)
    {
        int count = 0;
        for (var i = 0; i < str.Length; i++)
        {
            // Characters below 255 count as one unit and all others as two, so "ab" plus one CJK
            // character counts as 4.
            if (str[i] < 255)
            {
                count++;
            }
            else
            {
                count += 2;
            }
        }
        return count;
    }

    public static string TruncateString(string orgText, int maxCharactorCount, string suffix = "...")
    {
        int count = 0;
        for (var i = 0; i < orgText.Length; i++)
        {
            if (orgText[i] < 255)
            {
                count++;
            }
            else
            {
                count += 2;
            }
            // Cuts before the character that pushes the count past the limit: "abcdef" with max 4
            // gives "abcd...". The suffix is not counted toward the limit.
            if (count > maxCharactorCount)
            {
                return orgText.Substring(0, i) + suffix;
            }
        }
        return orgText;
    }

    public static List<int> GetIntArrayInString(string str, char separator)
    {
        List<int> res = new List<int>();
        if (string.IsNullOrEmpty(str))
        {
            return res;
        }
        // Parts that fail to convert are logged and skipped, so "1,x,3" and "1,,3" both give
        // [1,3].
        string[] strArr = str.Split(separator);
        for (int i = 0; i < strArr.Length; ++i)
        {
            try
            {
                res.Add(Convert.ToInt32(strArr[i]));
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
        }
        return res;
    }

    //urlencode string
    public static string UrlEncode(string str)
    {
        // Spaces become "%20", not "+", and reserved characters such as '&' and '/' are escaped.
        string t = Uri.EscapeDataString(str);
        return t;
    }

    public static DateTime ChangeTime(this DateTime dateTime, int hours, int minutes, int seconds, int milliseconds)
    {
        // Keeps the date and Kind and replaces the time of day; out-of-range components such as
        // hours = 24 throw ArgumentOutOfRangeException.
        return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, hours, minutes, seconds, milliseconds, dateTime.Kind);
    }

    #region 字符串==>数组
    public static List<int> SplitToIntList(this string strTemp, params char[] separator)
    {
        List<int> list = new List<int>();
        if (string.IsNullOrEmpty(strTemp)) return list;
        // Calling with no separators splits on whitespace, which is String.Split's behavior for an
        // empty array.
        string[] arr = strTemp.Split(separator);
        foreach (var item in arr)
        {
            int i = 0;
            // Unparsable parts become 0 instead of being skipped, so "1,x,3" gives [1,0,3], unlike
            // GetIntArrayInString.
            int.TryParse(item, out i);
            list.Add(i);
        }
        return list;
    }
    #endregion

    //float 比较
    public static bool IsFlotEquals(float a, float b)
    {
        // The tolerance is absolute. Near 100,000, where neighbouring floats are about 0.008
        // apart, this reduces to exact equality.
        return Mathf.Abs(b - a) <= 0.000001f;
    }

    //MUtils 道具的Tips
    public static void ShowItemPoptips(int itemType, int itemId, Transform transform)
    {
        object[] param = new object[2];
        // The param array is shared by the two hero cases, whose first element picks the view mode
        // (1 or 0). transform is used only by the default tips panel.
        switch ((EItemType)itemType)
        {
            case EItemType.EquipmentAndDebris:
                UIPanelManagerGlobal.instance.OpenPanel("Global/EquipDetailPanel", itemId);
                break;
            case EItemType.ornaments:
                OrnamentsTemplateVO ornamentVO = OrnamentsTemplateVODataCenter.GetTemplateVO(itemId, true);
                    if (ornamentVO != null)
                    {
                        // Ornament IDs above 99999 open the detail panel in mode 2, and others in
                        // mode 0; a failed template lookup opens nothing.
                        bool isChild = (itemId > 99999);

                    if(isChild)//true为共鸣宝石，false为证物
                    {
                        UIPanelManagerGlobal.instance.OpenPanel("Global/OrnamentDetailPanel", new object[] { 2, ornamentVO });
                    }
                    else
                    {
                        UIPanelManagerGlobal.instance.OpenPanel("Global/OrnamentDetailPanel", new object[] { 0, ornamentVO });
                    } 
                    }
                break;
            case EItemType.Hero:
                param[0] = 1;
                param[1] = itemId;
                UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", param);//传过来的是英雄的tid
                break;
            case EItemType.HeroDebris:
                param[0] = 0;
                param[1] = itemId;
                UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", param);
                break;
            default:
                // Arguments are passed separately here, not bundled into one array as in the hero
                // cases.
                UIPanelManagerGlobal.instance.OpenPanel("Global/ItemDetailTipsPanel", itemType, itemId, transform);
                break;
        }

    }
    /// <summary>
    /// 检测晶钻是否足够,不足时弹出获得提示界面
    /// </summary>
    /// <param name="cost">花费数量</param>
    /// <returns></returns>
    public static bool CheckUserDiamondAndShowNotice(int cost)
    {
        // A cost equal to the balance counts as affordable; only a larger cost opens the source
        // panel and returns false.
        if (cost > RoleDataCenter.roleInfoData.roleResBean.diamond)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
            return false;
        }
        return true;
    }

    /// <summary>
    /// 检测银两是否足够,不足时弹出获得提示界面
    /// </summary>
    /// <param name="cost">花费数量</param>
    /// <returns></returns>
    public static bool CheckUserCoinAndShowNotice(int cost)
    {
        if (cost > RoleDataCenter.roleInfoData.roleResBean.gold)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Silver);
            return false;
        }
        return true;
    }

    public static messageTemplateVO messageTemplateVOCopyValue(messageTemplateVO origin, string param)
    {
        // Every field is carried over except parameter1, which is replaced by param parsed with
        // int.Parse and throws FormatException on non-numeric text.
        return new messageTemplateVO()
        {
            ID = origin.ID,
            theTrigger = origin.theTrigger,
            parameter1 = int.Parse(param),
            parameter2 = origin.parameter2,
            parameter3 = origin.parameter3,
            parameter4 = origin.parameter4,
            message = origin.message,
            messageTriggerID = origin.messageTriggerID,
            priority = origin.priority,
            vip = origin.vip,
            isCommonPool = origin.isCommonPool,
            startVip = origin.startVip,
            endVip = origin.endVip,
            otherid = origin.otherid
        };
    }

    private const string UPPER_NUM = "UPPER_NUM_";
    public static string GetUPPERNum(int whatday)
    {
        // The localization key is built by appending the number: 3 looks up "UPPER_NUM_3". GetTime
        // uses a key with this same prefix.
        string text = StormLocalization.Get(UPPER_NUM + whatday);
        return text;
    }
    
    /// <summary>
    /// Shift applied by SetActive. It must exceed twice the distance from normal positions to
    /// ACTIVE_BASELINE so that one shift always crosses the baseline.
    /// </summary>
    public const float ACTIVE_DISTANCE = 20000;
    /// <summary>
    /// IsActive threshold. An object starting anywhere in [-10000, 10000) crosses it after one
    /// +20000 shift.
    /// </summary>
    public const float ACTIVE_BASELINE = 10000;

}
