/*
 * Lays out text mixed with inline emoticon sprites as NGUI widgets, flowing left to right and
 * wrapping at MaxLineWidth. SetText first returns every shown widget to its pool and resets the
 * layout cursor. ParseSymbol then splits the input into text runs and "{n}" tokens in
 * labelTypeList, and ShowSymbol builds each piece with CreateCharacter or CreateExpression. Those
 * two methods share the positionX/positionY cursor and grow the background by backHeight per
 * wrapped row. With isHaveTypeWriter set, each created widget is hidden and queued in effectList,
 * and MakeTypeWriterEffect reveals them one at a time, each finish callback dequeuing the next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// Kind of a parsed segment; ShowSymbol dispatches on Character and Expression.
/// </summary>
public enum TextType
{
    Character,
    Expression,
    End,
}

/// <summary>
/// One parsed segment of the input, text plus kind, stored by ParseSymbol in input order.
/// </summary>
public class LabelType
{
    public string labelText; //文本
    public TextType textType; //类型

    public LabelType(string tempText, TextType tempType)
    {
        labelText = tempText;
        textType = tempType;
    }
}

public class ExpressionAndTextCtrl : MonoBehaviour
{
    /// <summary>
    /// Must carry a UILabel component, which CreateCharacter reads with GetComponent.
    /// </summary>
    public GameObject labelPrefab; //Label父物体预制件
    /// <summary>
    /// Must carry a UISprite component, which CreateExpression reads with GetComponent.
    /// </summary>
    public GameObject spritePrefab; //Sprite父物体预制件
    public bool isHaveEffect; //标签是否有边缘效果
    public bool isHaveTypeWriter; //标签是否有打印机效果
    public UITexture back; //背景图
    /// <summary>
    /// Used both as the height the background is reset to and as the amount added per wrapped row.
    /// </summary>
    public int backHeight; //背景图高度

    /// <summary>
    /// Layout cursor in local coordinates; X grows rightward and Y drops by cellHeight per row, so
    /// rows go to negative Y.
    /// </summary>
    private int positionX = 0; //位置X
    private int positionY = 0; //位置Y

    public int cellHeight = 30; //行距
    public int MaxLineWidth = 100; //最大行宽
    public int spriteSize = 40; //表情图片大小
    public int fontSize = 18; //字体大小
    public Color fontColor = Color.white; //字体颜色
    public Color effectColor = Color.white; //字体边缘效果颜色

    /// <summary>
    /// Holds the tokens "{0}" to "{49}"; a token outside this list is drawn as plain text.
    /// </summary>
    private List<string> expCharSymbolList = new List<string>(); //符号表

    /// <summary>
    /// Pooled widgets keep the style they were created with, because colour, size and outline are
    /// set only on new instances.
    /// </summary>
    private List<UILabel> characterCacheList = new List<UILabel>(); //文本池
    private List<GameObject> expressionCacheList = new List<GameObject>(); //表情池
    private List<UILabel> curCharacterList = new List<UILabel>(); //当前显示的文本栈
    private List<GameObject> curexpressionList = new List<GameObject>(); //当前显示的表情栈
    private List<LabelType> labelTypeList = new List<LabelType>(); //文本类型列表*ParseSymbol

    /// <summary>
    /// Widgets waiting for the typewriter reveal, in creation order.
    /// </summary>
    private Queue<UIWidget> effectList = new Queue<UIWidget>(); //效果列表

    /// <summary>
    /// 初始化符号表
    /// </summary>
    private void InitSymbolList()
    {
        // Cleared first so repeated SetText calls keep exactly 50 entries.
        expCharSymbolList.Clear();
        for (int i = 0; i < 50; i++)
        {
            string symbol = "{" + i + "}";
            expCharSymbolList.Add(symbol);
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitData()
    {
        positionX = 0;
        positionY = 0;

        // Drops widgets still waiting for a reveal from the previous text.
        effectList.Clear();
        labelTypeList.Clear();
        InitSymbolList();

        if (back != null)
        {
            back.height = backHeight; //背景图恢复初始高度
        }

        //当前显示的文本和表情归池子
        while (curCharacterList.Count > 0)
        {
            // Each shown label goes back to the pool hidden, so it can be reused by the next
            // SetText.
            UILabel labelObj = curCharacterList[0];
            curCharacterList.Remove(labelObj);
            characterCacheList.Add(labelObj);
            labelObj.gameObject.SetActive(false);
        }

        while (curexpressionList.Count > 0)
        {
            GameObject expressionObj = curexpressionList[0];
            curexpressionList.Remove(expressionObj);
            expressionCacheList.Add(expressionObj);
            expressionObj.SetActive(false);
        }
    }

    /// <summary>
    /// 输入待解析符号的文本
    /// </summary>
    public void SetText(string tempContent)
    {
        // InitData must run first because ParseSymbol appends to labelTypeList and the layout
        // relies on the reset cursor.
        InitData();
        ParseSymbol(tempContent);
        ShowSymbol(labelTypeList);
    }

    /// <summary>
    /// 解析符号表
    /// </summary>
    private void ParseSymbol(string value)
    {
        // Null or empty input produces no segments, so nothing is shown.
        if (string.IsNullOrEmpty(value))
            return;

        int index = 0;
        int endIndex = 0;
        string matchValue;
        string toMatchValue = value;

        // Matches braces around one or more digits; whether the token is a known emoticon is
        // checked later in CreateExpression.
        string pattern = @"\{\d\d*\}";
        MatchCollection matchs = Regex.Matches(value, pattern);

        if (matchs.Count > 0)
        {
            foreach (Match match in matchs)
            {
                matchValue = match.Value; //提取表情符号

                // Matches arrive in order, so the first occurrence in the unconsumed remainder is
                // this match; e.g. "hi{3}yo{12}" gives "hi", "{3}", "yo", "{12}" and no empty
                // trailing run.
                index = toMatchValue.IndexOf(matchValue);
                endIndex = index + matchValue.Length;
                if (index > -1)
                {
                    string temp = toMatchValue.Substring(0, index); //不包含表情符号则作为一个字符串

                    if (!string.IsNullOrEmpty(temp))
                    {
                        labelTypeList.Add(new LabelType(temp, TextType.Character));
                    }
                    if (!string.IsNullOrEmpty(matchValue))
                    {
                        labelTypeList.Add(new LabelType(matchValue, TextType.Expression)); //表情信息加入解析列表
                    }

                    // Consumes the text up to and including the token, so the next search starts
                    // after it.
                    toMatchValue = toMatchValue.Substring(endIndex); //对表情符号间的文本解析匹配
                }
            }
            if (!string.IsNullOrEmpty(toMatchValue))
            {
                labelTypeList.Add(new LabelType(toMatchValue, TextType.Character)); //把最后一段表情符号之后的字符加入解析列表
            }
        }
        else
        {
            labelTypeList.Add(new LabelType(toMatchValue, TextType.Character)); //一个单独的字符串*没有表情符号
        }
    }


    /// <summary>
    /// 分段落创建实际显示的文本和表情
    /// </summary>
    private void ShowSymbol(List<LabelType> list)
    {
        foreach (LabelType typeObj in list)
        {
            switch (typeObj.textType)
            {
                case TextType.Character: //字符断长达创建时，会被截取，余下分文本会重新创建
                    CreateCharacter(typeObj.labelText);
                    break;
                case TextType.Expression:
                    CreateExpression(typeObj.labelText);
                    break;
            }
        }

        // Only the first widget is revealed here; the rest are dequeued by the finish callbacks in
        // MakeTypeWriterEffect.
        if (isHaveTypeWriter && effectList.Count > 0)
        {
            MakeTypeWriterEffect(effectList.Dequeue());
        }
    }

    #region 文本创建与表情创建

    /// <summary>
    /// 创建字符
    /// </summary>
    private void CreateCharacter(string value)
    {
        UILabel labelObj;
        // A pooled label is taken from the front of the cache and reactivated.
        if (characterCacheList.Count > 0)
        {
            labelObj = characterCacheList[0];
            characterCacheList.Remove(labelObj);
            labelObj.gameObject.SetActive(true);
        }
        else
        {
            GameObject label = Instantiate(this.labelPrefab) as GameObject;
            label.transform.parent = this.gameObject.transform;
            label.transform.localScale = Vector3.one;
            label.transform.localRotation = Quaternion.Euler(Vector3.zero);
            labelObj = label.GetComponent<UILabel>();
            labelObj.color = fontColor; //文本颜色
            labelObj.fontSize = fontSize; //文本大小
            if (isHaveEffect)
            {
                labelObj.effectStyle = UILabel.Effect.Outline; //赋予文本边缘效果
                labelObj.effectColor = effectColor; //文本边缘效果颜色
            }
            else
            {
                labelObj.effectStyle = UILabel.Effect.None; //无边缘效果
            }
            label.SetActive(true);
        }

        string content = string.Empty;
        string remainder = string.Empty;

        // NGUIText is static shared state; setting it from this label's font lets WrapText measure
        // with the same metrics the label will print with.
        NGUIText.fontScale = 1f;
        NGUIText.fontSize = labelObj.fontSize;
        NGUIText.finalSize = labelObj.fontSize;
        NGUIText.dynamicFont = labelObj.trueTypeFont;

        // The width offered is only what is left on the current row, so the first wrapped line
        // fits after the cursor.
        NGUIText.regionWidth = MaxLineWidth - positionX;
        NGUIText.maxLines = 10000;
        NGUIText.regionHeight = 10000;
        NGUIText.finalLineHeight = 1f;
        // Only an exactly full row is caught here; it moves the cursor to a new row without
        // changing back.height.
        if (NGUIText.regionWidth == 0)
        {
            positionX = 0;
            positionY -= cellHeight;
            NGUIText.regionWidth = MaxLineWidth - positionX; //字符断长
        }

        // WrapText inserts "\n" at break points; only the first line is placed by this call.
        NGUIText.WrapText(value, out content);

        // Example: MaxLineWidth 100 and positionX 60 give a 40-wide region; if "hello world" wraps
        // to "hello\nworld", this label shows "hello".
        int returnIndex = content.IndexOf("\n");
        if (returnIndex > -1) //切割后的字符包含换行符，依据换行符截取
        {
            remainder = content.Substring(0, returnIndex);
        }
        else
        {
            remainder = content;
        }

        labelObj.text = remainder; //构建文本

        labelObj.gameObject.transform.localPosition = new Vector3(positionX, positionY, 0);
        // The cursor advances by the width actually printed, not by the region width.
        positionX += (int)labelObj.printedSize.x;
        curCharacterList.Add(labelObj);
        if (isHaveTypeWriter) //当打字机效果
        {
            effectList.Enqueue(labelObj);
            labelObj.gameObject.SetActive(false); //打字机效果会依次显示
        }

        // Removing the placed line leaves the rest, which starts with the newline if there is
        // more.
        content = content.Remove(0, remainder.Length); //是否有剩余文本

        if (content.Length > 0) //还有剩余文本
        {
            // The remainder moves to a new row only when the cursor is within 24 of MaxLineWidth;
            // otherwise it continues on the same row in the space left.
            if (positionX + 24 >= MaxLineWidth) //当剩余部分起始创建点大于基准行宽时
            {
                positionX = 0;
                positionY -= cellHeight;
                if (back != null)//背景图增高，换行
                {
                    back.height += backHeight;
                }
            }
            // Every newline is stripped, including any further breaks WrapText inserted, so the
            // remainder is wrapped again from the new cursor.
            content = content.Replace("\n", string.Empty); //排除空行符

            // Recursion repeats until WrapText leaves nothing beyond the first line; each level
            // places one label.
            CreateCharacter(content);
        }
    }

    /// <summary>
    /// 构建表情
    /// </summary>
    private void CreateExpression(string value)
    {
        // An unknown token such as "{50}" falls back to being drawn as text at the end of this
        // method.
        int symbolIndex = expCharSymbolList.IndexOf(value);
        if (symbolIndex > -1)
        {
            GameObject spriteObj;
            if (expressionCacheList.Count > 0)
            {
                spriteObj = expressionCacheList[0];
                expressionCacheList.Remove(spriteObj);
                spriteObj.SetActive(true);
            }
            else
            {
                spriteObj = Instantiate(this.spritePrefab) as GameObject;
                spriteObj.transform.parent = this.gameObject.transform;
                spriteObj.transform.localScale = Vector3.one;
                spriteObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            }
            UISprite sprite = spriteObj.GetComponent<UISprite>();
            // The token itself, for example "{7}", is used as the sprite name in the sprite's
            // atlas.
            sprite.spriteName = value;
            sprite.width = sprite.height = spriteSize; //表情大小

            // Example: positionX 70, spriteSize 40 and MaxLineWidth 100 give 110, so the sprite
            // starts a new row.
            if (positionX + sprite.width > MaxLineWidth) //换行
            {
                positionX = 0;
                positionY -= cellHeight;
                if (back != null) //背景图增高
                {
                    back.height += backHeight;
                }
            }

            spriteObj.transform.localPosition = new Vector3(positionX, positionY, 0);
            positionX += sprite.width;

            curexpressionList.Add(spriteObj);
            if (isHaveTypeWriter) //当打字机效果
            {
                // Queued as a UIWidget so MakeTypeWriterEffect can tell labels from sprites by
                // component.
                effectList.Enqueue(sprite);
                spriteObj.SetActive(false); //打字机效果会依次显示
            }
        }
        else
        {
            CreateCharacter(value);
        }
    }

    #endregion

    /// <summary>
    /// 打字机效果
    /// </summary>
    private void MakeTypeWriterEffect(UIWidget widget)
    {
        widget.gameObject.SetActive(true);
        // Labels are typed out by TypewriterEffectEx; anything without a UILabel is faded in
        // instead.
        UILabel label = widget.GetComponent<UILabel>();
        if (label != null)
        {
            TypewriterEffectEx writer = label.GetComponent<TypewriterEffectEx>();
            if (writer == null)
                writer = label.gameObject.AddComponent<TypewriterEffectEx>();
            // Pooled labels keep their writer component, so old handlers are cleared to stop one
            // finish from dequeuing several widgets.
            writer.onFinished.Clear();
            EventDelegate.Add(writer.onFinished, () =>
            {
                writer.fadeInTime = 0.5f;
                if (effectList.Count > 0)
                {
                    MakeTypeWriterEffect(effectList.Dequeue());
                }
            });
            writer.fadeInTime = 0.5f;
            writer.charsPerSecond = 25;
            writer.BeginEffect();
        }
        else //UISprite
        {
            VoidDelegate callback = null;
            callback = () =>
            {
                if (effectList.Count > 0)
                {
                    MakeTypeWriterEffect(effectList.Dequeue());
                }
            };
            // Fades alpha from 0 to 1 with Alpha_EaseIn over 0.1 seconds; entries are keyed by
            // this instance ID together with the widget's transform, so each sprite gets its own
            // entry.
            UIAnimCenter.StartAnim(this.GetInstanceID(), widget.transform, 0, 1, CurveMethod.Alpha_EaseIn, 0.1f, callback);
        }
    }
}
