using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marquee list: showCount rows scroll up without end, each row that leaves the top coming back
/// at the bottom with the next datum, round and round. It only rolls when there are more data
/// than rows.
/// </summary>
public class UICirculationRollingList : MonoBehaviour
{
    public GameObject itemPrefab;
    public int showCount = 3;
    public float itemHeight = 30f;
    public float speed = 20f;

    private List<UICirculationRollingListItemBase> items = new List<UICirculationRollingListItemBase>();
    private int dataCount;
    private object dataList;
    private int nextIndex;
    private bool rolling;

    public void SetList(int count, object list)
    {
        dataCount = count;
        dataList = list;
        // One row more than shown, to come in at the bottom.
        while (items.Count <= showCount)
        {
            items.Add(NGUITools.AddChild(gameObject, itemPrefab).GetComponent<UICirculationRollingListItemBase>());
        }
        for (nextIndex = 0; nextIndex < items.Count; nextIndex++)
        {
            items[nextIndex].transform.localPosition = new Vector3(0f, -nextIndex * itemHeight, 0f);
            items[nextIndex].gameObject.SetActive(nextIndex < count);
            if (nextIndex < count)
            {
                items[nextIndex].SetData(nextIndex, list);
            }
        }
        rolling = count > showCount;
    }

    public void Stop()
    {
        rolling = false;
    }

    void Update()
    {
        if (!rolling)
        {
            return;
        }
        foreach (UICirculationRollingListItemBase item in items)
        {
            Vector3 pos = item.transform.localPosition;
            pos.y += speed * Time.deltaTime;
            if (pos.y >= itemHeight)
            {
                pos.y -= items.Count * itemHeight;
                item.SetData(nextIndex % dataCount, dataList);
                nextIndex++;
            }
            item.transform.localPosition = pos;
        }
    }
}
