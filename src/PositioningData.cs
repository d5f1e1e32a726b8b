/*
 * PositioningData holds one item's position, size and interval values. PositioningDataList keeps
 * these items in a linked list sorted in ascending order of left. AddOrderly keeps that order when
 * inserting. GetImmediatelyInsertPos searches the same order without changing the list.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PositioningData
{
    public Vector3 pos;
    public float size;
    public float dist;
    public float range;
    public float halfRange;

    public float polarPos;
    public float left;
    public float right;

    /// <summary>
    /// Copies all eight fields into an existing dest, which must not be null. Vector3 is a struct,
    /// so pos is copied by value.
    /// </summary>
    public static void Copy(PositioningData org, PositioningData dest)
    {
        dest.pos = org.pos;
        dest.size = org.size;
        dest.dist = org.dist;
        dest.range = org.range;
        dest.halfRange = org.halfRange;
        dest.polarPos = org.polarPos;
        dest.left = org.left;
        dest.right = org.right;
    }
}

public class PositioningDataList
{
    public LinkedList<PositioningData> dataList = new LinkedList<PositioningData>();

    public const int MAX_POSITION_COUNT = 10;

    public const float ERROR = -10.0f;

    public void Init()
    {
        dataList.Clear();
    }

    public void Remove(PositioningData data)
    {
        dataList.Remove(data);
    }

    public void AddOrderly(PositioningData data)
    {
        if (dataList.Count == 0)
        {
            dataList.AddFirst(data);
        }
        else if (data.left <= dataList.First.Value.left)
        {
            dataList.AddFirst(data);
        }
        else if (data.left >= dataList.Last.Value.left)
        {
            dataList.AddLast(data);
        }
        else
        {
            // This loop always finds a node, because the checks above ensure left is below the
            // last item's value.
            for (LinkedListNode<PositioningData> it = dataList.First; it != null; it = it.Next)
            {
                if (data.left <= it.Value.left)
                {
                    dataList.AddBefore(it, data);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Starts searching from the second node and returns the first node whose left is at least
    /// pos.left. For example, with lefts 1, 4 and 7 and pos.left 0, it returns the node for 4. It
    /// returns null for an empty or single-item list, or when no node qualifies.
    /// </summary>
    public LinkedListNode<PositioningData> GetImmediatelyInsertPos(PositioningData pos)
    {
        if (dataList.Count < 1)
        {
            return null;
        }

        for (LinkedListNode<PositioningData> it = dataList.First.Next; it != null; it = it.Next)
        {
            if (pos.left <= it.Value.left)
            {
                return it;
            }
        }

        return null;
    }
}
