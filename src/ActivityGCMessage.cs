/// <summary>
/// Decodes incoming activity messages and hands them on to ActivityGCHandler. CollectObservers maps
/// each server opcode to one reader method here. When a message with that opcode arrives, the
/// method builds the matching _Msg object, fills it from the MsgReader, and passes its feedback
/// code to MUtils.ShowGCMessageError. Only when that returns false is the decoded message passed to
/// the static ActivityGCHandler method of the same name, so a message that fails the check is read
/// and then dropped.
/// </summary>
public class ActivityGCMessage : GCMessage
{
	/// <summary>
	/// Most opcodes here are one above a request id in ActivityCGMessage: 10001 and 10002, 10005
	/// and 10006, 10007 and 10008, 10016 and 10017, 10018 and 10019, 10020 and 10021. Changing an
	/// id on only one side breaks that pairing.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(10000, new GCMessage.SocketCallbackFunc(this.GC_Show_Activity));

		this.Register(10002, new GCMessage.SocketCallbackFunc(this.GC_Show_ActivityDetail));

		this.Register(10003, new GCMessage.SocketCallbackFunc(this.GC_Show_ExchangeDetail));

		this.Register(10004, new GCMessage.SocketCallbackFunc(this.GC_Show_GodGamblingDetail));

		this.Register(10008, new GCMessage.SocketCallbackFunc(this.GC_Show_LimitRecruitDetail));

		this.Register(10009, new GCMessage.SocketCallbackFunc(this.GC_Update_LimitRecruitRank));

		this.Register(10010, new GCMessage.SocketCallbackFunc(this.GC_Update_LimitRecruitGetScore));

		this.Register(10006, new GCMessage.SocketCallbackFunc(this.GC_Get_ActivityReward));

		this.Register(10017, new GCMessage.SocketCallbackFunc(this.GC_GET_STARGIFTBAG_DATA));

		this.Register(10019, new GCMessage.SocketCallbackFunc(this.GC_GET_STARGIFTBAG));
        
		this.Register(10021, new GCMessage.SocketCallbackFunc(this.GC_GET_RECHARGE_GIFT_DATA));
    }

	public void GC_Show_Activity(MsgReader reader)
	{
        GC_Show_Activity_Msg GC_Show_Activity_Msg = new GC_Show_Activity_Msg();
        // Read consumes this message's fields from the reader; the feedback check below looks at
        // the object only after decoding.
        GC_Show_Activity_Msg.Read(reader);

        // When ShowGCMessageError returns true, the decoded message is discarded and
        // ActivityGCHandler is not called.
        if (!MUtils.ShowGCMessageError(GC_Show_Activity_Msg.feedback))
        {
            ActivityGCHandler.GC_Show_Activity(GC_Show_Activity_Msg);
        }
	}

	public void GC_Show_ActivityDetail(MsgReader reader)
	{
        GC_Show_ActivityDetail_Msg GC_Show_ActivityDetail_Msg = new GC_Show_ActivityDetail_Msg();
        GC_Show_ActivityDetail_Msg.Read(reader);

        if (!MUtils.ShowGCMessageError(GC_Show_ActivityDetail_Msg.feedback))
        {
            ActivityGCHandler.GC_Show_ActivityDetail(GC_Show_ActivityDetail_Msg);
        }
	}

	public void GC_Show_ExchangeDetail(MsgReader reader)
	{
        GC_Show_ExchangeDetail_Msg GC_Show_ExchangeDetail_Msg = new GC_Show_ExchangeDetail_Msg();
        GC_Show_ExchangeDetail_Msg.Read(reader);

        if (!MUtils.ShowGCMessageError(GC_Show_ExchangeDetail_Msg.feedback))
        {
            ActivityGCHandler.GC_Show_ExchangeDetail(GC_Show_ExchangeDetail_Msg);
        }
	}

	public void GC_Show_GodGamblingDetail(MsgReader reader)
	{
        GC_Show_GodGamblingDetail_Msg GC_Show_GodGamblingDetail_Msg = new GC_Show_GodGamblingDetail_Msg();
        // Each reader allocates a fresh message object per packet, so a handler may keep the
        // reference without the next packet overwriting it.
        GC_Show_GodGamblingDetail_Msg.Read(reader);

        if (!MUtils.ShowGCMessageError(GC_Show_GodGamblingDetail_Msg.feedback))
        {
            ActivityGCHandler.GC_Show_GodGamblingDetail(GC_Show_GodGamblingDetail_Msg);
        }
	}

	public void GC_Show_LimitRecruitDetail(MsgReader reader)
	{
        GC_Show_LimitRecruitDetail_Msg GC_Show_LimitRecruitDetail_Msg = new GC_Show_LimitRecruitDetail_Msg();
        // Limit recruit detail, rank and score updates use three separate opcodes (10008, 10009
        // and 10010), and each is decoded into its own message type.
        GC_Show_LimitRecruitDetail_Msg.Read(reader);

        if (!MUtils.ShowGCMessageError(GC_Show_LimitRecruitDetail_Msg.feedback))
        {
            ActivityGCHandler.GC_Show_LimitRecruitDetail(GC_Show_LimitRecruitDetail_Msg);
        }
	}

	public void GC_Update_LimitRecruitRank(MsgReader reader)
	{
        GC_Update_LimitRecruitRank_Msg GC_Update_LimitRecruitRank_Msg = new GC_Update_LimitRecruitRank_Msg();
        GC_Update_LimitRecruitRank_Msg.Read(reader);

        if (!MUtils.ShowGCMessageError(GC_Update_LimitRecruitRank_Msg.feedback))
        {
            ActivityGCHandler.GC_Update_LimitRecruitRank(GC_Update_LimitRecruitRank_Msg);
        }
	}

	public void GC_Update_LimitRecruitGetScore(MsgReader reader)
	{
        GC_Update_LimitRecruitGetScore_Msg GC_Update_LimitRecruitGetScore_Msg = new GC_Update_LimitRecruitGetScore_Msg();
        GC_Update_LimitRecruitGetScore_Msg.Read(reader);

        if (!MUtils.ShowGCMessageError(GC_Update_LimitRecruitGetScore_Msg.feedback))
        {
            ActivityGCHandler.GC_Update_LimitRecruitGetScore(GC_Update_LimitRecruitGetScore_Msg);
        }
	}

	public void GC_Get_ActivityReward(MsgReader reader)
	{
        GC_Get_ActivityReward_Msg GC_Get_ActivityReward_Msg = new GC_Get_ActivityReward_Msg();
        // Reward results follow the same read, check and forward sequence; a message whose
        // feedback check returns true never reaches ActivityGCHandler.GC_Get_ActivityReward.
        GC_Get_ActivityReward_Msg.Read(reader);

        if (!MUtils.ShowGCMessageError(GC_Get_ActivityReward_Msg.feedback))
        {
            ActivityGCHandler.GC_Get_ActivityReward(GC_Get_ActivityReward_Msg);
        }
	}

	public void GC_GET_STARGIFTBAG_DATA(MsgReader reader)
	{
        GC_GET_STARGIFTBAG_DATA_Msg GC_GET_STARGIFTBAG_DATA_Msg = new GC_GET_STARGIFTBAG_DATA_Msg();
        GC_GET_STARGIFTBAG_DATA_Msg.Read(reader);

        if (!MUtils.ShowGCMessageError(GC_GET_STARGIFTBAG_DATA_Msg.feedback))
        {
            ActivityGCHandler.GC_GET_STARGIFTBAG_DATA(GC_GET_STARGIFTBAG_DATA_Msg);
        }
	}

	public void GC_GET_STARGIFTBAG(MsgReader reader)
	{
        GC_GET_STARGIFTBAG_Msg GC_GET_STARGIFTBAG_Msg = new GC_GET_STARGIFTBAG_Msg();
        GC_GET_STARGIFTBAG_Msg.Read(reader);

        if (!MUtils.ShowGCMessageError(GC_GET_STARGIFTBAG_Msg.feedback))
        {
            ActivityGCHandler.GC_GET_STARGIFTBAG(GC_GET_STARGIFTBAG_Msg);
        }
	}

	public void GC_GET_RECHARGE_GIFT_DATA(MsgReader reader)
	{
        GC_GET_RECHARGE_GIFT_DATA_Msg GC_GET_RECHARGE_GIFT_DATA_Msg = new GC_GET_RECHARGE_GIFT_DATA_Msg();
        // Recharge gift data answers the request sent on 10020 with opcode 10021, and it is
        // forwarded only after the same feedback check.
        GC_GET_RECHARGE_GIFT_DATA_Msg.Read(reader);

        if (!MUtils.ShowGCMessageError(GC_GET_RECHARGE_GIFT_DATA_Msg.feedback))
        {
            ActivityGCHandler.GC_GET_RECHARGE_GIFT_DATA(GC_GET_RECHARGE_GIFT_DATA_Msg);
        }
	}
}
