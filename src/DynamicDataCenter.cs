using System.Collections.Generic;

/// <summary>
/// Hub between the data centers and the UI: panels register a callback per data type, handlers
/// report new data of that type. The last data of each type is kept; a request made after it
/// arrived is answered at once with it if no callback has had it yet, else with nothing (an empty
/// answer), so that the panel draws from its data centers and a one-off answer already taken (a
/// free stamina's claim, a purchase) isn't taken for a new one. A forced request is answered at
/// once with nothing; a request for a type that never came isn't answered.
/// </summary>
public class DynamicDataCenter
{
    public delegate void DataReceiveDelegate(params object[] objs);

    private static Dictionary<EmDataType, object[]> dataMap = new Dictionary<EmDataType, object[]>();
    private static Dictionary<EmDataType, List<DataReceiveDelegate>> callBackMap = new Dictionary<EmDataType, List<DataReceiveDelegate>>();
    // The types whose kept data came while no callback was registered.
    private static HashSet<EmDataType> untakenTypes = new HashSet<EmDataType>();

    public static void RequestData(EmDataType dataType, DataReceiveDelegate callBack, bool isForce = false)
    {
        List<DataReceiveDelegate> callBacks;
        if (!callBackMap.TryGetValue(dataType, out callBacks))
        {
            callBacks = new List<DataReceiveDelegate>();
            callBackMap.Add(dataType, callBacks);
        }
        if (!callBacks.Contains(callBack))
        {
            callBacks.Add(callBack);
        }

        object[] data;
        if (isForce)
        {
            callBack(new object[0]);
        }
        else if (dataMap.TryGetValue(dataType, out data))
        {
            callBack(untakenTypes.Remove(dataType) ? data : new object[0]);
        }
    }

    public static void RemoveCallBack(EmDataType dataType, DataReceiveDelegate callBack)
    {
        List<DataReceiveDelegate> callBacks;
        if (callBackMap.TryGetValue(dataType, out callBacks))
        {
            callBacks.Remove(callBack);
        }
    }

    public static void ReceiveData(EmDataType dataType, params object[] objs)
    {
        dataMap[dataType] = objs;
        List<DataReceiveDelegate> callBacks;
        if (callBackMap.TryGetValue(dataType, out callBacks) && callBacks.Count > 0)
        {
            untakenTypes.Remove(dataType);
        }
        else
        {
            untakenTypes.Add(dataType);
        }
        ReceiveSubData(dataType, objs);
    }

    /// <summary>
    /// Tells the listeners about a change without replacing the data kept for the type.
    /// </summary>
    public static void ReceiveSubData(EmDataType dataType, params object[] objs)
    {
        List<DataReceiveDelegate> callBacks;
        if (callBackMap.TryGetValue(dataType, out callBacks))
        {
            // A callback may remove itself or register others while the list is walked.
            foreach (DataReceiveDelegate callBack in callBacks.ToArray())
            {
                callBack(objs);
            }
        }
    }

    public static void RemoveDataAndRelatedCallBack(EmDataType dataType)
    {
        dataMap.Remove(dataType);
        untakenTypes.Remove(dataType);
        callBackMap.Remove(dataType);
    }

    public static void RemoveAllData()
    {
        dataMap.Clear();
        untakenTypes.Clear();
        callBackMap.Clear();
    }
}
