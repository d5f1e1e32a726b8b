/*
 * Holds one activity's list entry together with its detail messages. CompareTo returns 0 for every
 * pair, so sorting by it follows no field.
 */
using System;

/// <summary>
/// Operation activiy data.
/// </summary>
public class OperationActiviyData:IComparable
{
    public ActivityList activityListData;

    public GC_Show_ActivityDetail_Msg activityItemDetail;

    public GC_Show_ExchangeDetail_Msg activityExchangeDetail;

    public GC_Show_GodGamblingDetail_Msg activityJumpDetail;

    public int CompareTo(object other)
    {

        return 0;
            
    }
}
