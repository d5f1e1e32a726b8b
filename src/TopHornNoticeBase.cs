/*
 * Shared base for horn notices: SetInfo turns a Broadcast into label text and places VIP icons
 * after player names. Parameters of the form name<level> with a positive level become the name
 * followed by a run of spaces that later marks an icon position; parameters starting with '$' are
 * localization keys. The parameters fill the localized format string for triggerid. The text is
 * then split on the space run, and each segment's printed width positions an icon. Subclasses move
 * or time the notice while showing is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


/// <summary>
/// Pairs the index of a broadcast parameter with the VIP level parsed from it.
/// </summary>
public struct Vipshowmark
{
    public int index;
    public int viplv;
    public Vipshowmark(int a, int b)
    {
        index = a;
        viplv = b;
    }
}

public class TopHornNoticeBase : MonoBehaviour
{
    public UILabel label;
    public UILabel namelabel;
    public UIVIPCtrl vipCtrl;
    public Vector3 moveSpeed = new Vector3(-100.0f, 0.0f, 0.0f);
    public bool showing;
    [HideInInspector]
    public float textWidth;

    /// <summary>
    /// Acts as the marker between a name and its VIP icon; SetInfo later splits the label text on
    /// it.
    /// </summary>
    public static string stringSeparator = "          ";
    public static string[] stringSeparators = new string[] { stringSeparator };
    public void SetInfo(Broadcast info)
    {
        string[] descAry = new string[info.paramList.Count];
        var showMarks = new List<Vipshowmark>();
        for(int i=0;i< info.paramList.Count;i++)
        {
            // Matches parameters like "Name<12>". The '>' must come at most three characters after
            // '<', so the level has at most two digits, and a parameter whose level is not a
            // number is shown as plain text.
            int vipLv;
            if (info.paramList[i].param.Contains("<") && info.paramList[i].param.Contains(">") 
                && (info.paramList[i].param.IndexOf(">") - info.paramList[i].param.IndexOf("<")) <= 3
                && int.TryParse(info.paramList[i].param.Split('<', '>')[1], out vipLv))
            {
                if (vipLv> 0)
                {
                    var m = new Vipshowmark(i, vipLv);
                    showMarks.Add(m);
                    descAry[i] = info.paramList[i].param.Split('<')[0] +stringSeparator;   //用于分割后显示vip图标的地方，无实际意义
                }
                else
                    descAry[i] = info.paramList[i].param.Split('<')[0];
            }
            else
            {
                descAry[i] = info.paramList[i].param;

                // A leading '$' means the rest of the parameter is a localization key.
                if (!string.IsNullOrEmpty(descAry[i]) && descAry[i].StartsWith("$"))
                {
                    string str = descAry[i].Substring(1);
                    descAry[i] = StormLocalization.Get(str);
                }
            }
        }

        string trueText = "";
        if (descAry != null&& descAry.Length > 0)
        {
            try
            {
                // A format failure is caught and logged, leaving the label empty.
                trueText = string.Format(StormLocalization.Get(info.triggerid), descAry);
            }
            catch (Exception e)
            {
                Debug.LogError("小喇叭的客户端与服务器参数个数对不上," + info.triggerid + " Error:" + e.ToString());
            }
        }
        label.text = trueText;

        // Width is multiplied by the label's x scale; subclasses compare it against the panel's
        // left edge.
        float scale = label.transform.localScale.x;
        Vector2 size = label.printedSize * scale;
        textWidth = size.x;

        showing = true;

        vipCtrl.gameObject.SetActive(showMarks.Count > 0);

        var strList = new List<string>();
        var ary = label.text.Split(stringSeparators, StringSplitOptions.None);
        for(int i = 0; i < ary.Length; ++i)
        {
            // Empty and single-space segments are dropped so that segment i lines up with icon i.
            if (ary[i].Equals(" ") || string.IsNullOrEmpty(ary[i]))
                continue;
            else
                strList.Add(ary[i]);
        }

        for(int i =0;i< showMarks.Count; i++)
        {
            if (i == 0)
            {
                var str = strList[i];
                namelabel.text = str;
                var size1 = namelabel.printedSize * scale;

                // The first icon reuses the scene's vipCtrl, placed 46 units past the first
                // segment's width.
                vipCtrl.transform.localPosition = new Vector3(size1.x + (45 + 1), -3, 0);
                vipCtrl.SetVIP(showMarks[i].viplv);
            }
            else
            {
                float totalDistance = 0;
                // Later icons sit after the widths of segments 0 to i plus 45 each. Example:
                // widths 120 and 80 put the second icon at 120 + 45 + 80 + 45 = 290.
                for (int k = 0; k <= i; k++)
                {
                    var str = strList[k];
                    namelabel.text = str;
                    var size1 = namelabel.printedSize * scale;
                    totalDistance += (size1.x + 45);   //其中45是VipCtrl的预设体的宽度
                }
                // Copies are parented beside vipCtrl so they share its coordinate space.
                var obj = Instantiate(vipCtrl.gameObject);
                var ctrl = obj.GetComponent<UIVIPCtrl>();
                ctrl.SetVIP(showMarks[i].viplv);
                obj.transform.parent = vipCtrl.transform.parent;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = new Vector3(totalDistance, -3, 0);
            }
        }

        // namelabel serves only to measure segment widths, so it is made fully transparent.
        namelabel.color = new Color(0,0,0,0);

    }
   
}
