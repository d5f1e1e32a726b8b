/// <summary>
/// Registers readers for all war replies and updates and passes each read message to the
/// WarGCHandler method of the same name. Every reader builds its message, reads it in full from the
/// stream and forwards it only when MUtils.ShowGCMessageError returns false for its feedback. A
/// message for which that call returns true stops here, and handlers receive messages only after
/// Read has filled them.
/// </summary>
public class WarGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Registration pairs each NetMessageType with its reader; a reader added below also needs
        // a line here, or it is never called.
        Register(NetMessageType.GC_War_Level, GC_War_Level);
        Register(NetMessageType.GC_War_Update_Level, GC_War_Update_Level);
        // Shares its name with the CG_War_Start request in WarCGMessage.
        Register(NetMessageType.GC_War_Start, GC_War_Start);
        Register(NetMessageType.GC_War_Xtreme_Info, GC_War_Xtreme_Info);
        Register(NetMessageType.GC_UpdateWar_Xtreme_Info, GC_UpdateWar_Xtreme_Info);
        Register(NetMessageType.GC_UpdateEliteWar_Gift_Info, GC_UpdateEliteWar_Gift_Info);
        Register(NetMessageType.GC_War_HardWave_Info, GC_War_HardWave_Info);
        Register(NetMessageType.GC_UpdateWar_HardWave_Info, GC_UpdateWar_HardWave_Info);
        Register(NetMessageType.GC_UpdateHardWave_Gift_Info, GC_UpdateHardWave_Gift_Info);
        Register(NetMessageType.GC_War_End, GC_War_End);
        // These five types share their names with requests sent by WarCGMessage.
        Register(NetMessageType.GC_War_Info, GC_War_Info);
        Register(NetMessageType.GC_War_Hero_In, GC_War_Hero_In);
        Register(NetMessageType.GC_War_getReward, GC_War_getReward);
        Register(NetMessageType.GC_Reset_WaveInfo, GC_Reset_WaveInfo);
        Register(NetMessageType.GC_War_Report, GC_War_Report);
        // The wave PvP, first-kill and max-wave-count updates share no name with any WarCGMessage
        // request.
        Register(NetMessageType.GC_Update_WavePvp, GC_Update_WavePvp);
        Register(NetMessageType.GC_UpdateFirstKill_Info, GC_UpdateFirstKill_Info);
        Register(NetMessageType.GC_UpdateMaxWaveCount_Info, GC_UpdateMaxWaveCount_Info);
    }

    public void GC_War_Level(MsgReader reader)
    {
        GC_War_Level_Msg msg = new GC_War_Level_Msg();
        // Read runs before the check because feedback is a field of the read message.
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_War_Level(msg);
        }
    }

    public void GC_War_Update_Level(MsgReader reader)
    {
        GC_War_Update_Level_Msg msg = new GC_War_Update_Level_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_War_Update_Level(msg);
        }
    }

    public void GC_War_Start(MsgReader reader)
    {
        GC_War_Start_Msg msg = new GC_War_Start_Msg();
        // The same read-then-check order as every reader here, so the handler sees only messages
        // that passed.
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_War_Start(msg);
        }
    }

    public void GC_War_Xtreme_Info(MsgReader reader)
    {
        GC_War_Xtreme_Info_Msg msg = new GC_War_Xtreme_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_War_Xtreme_Info(msg);
        }
    }

    /// <summary>
    /// Update readers like this one differ from the info readers only in message type and handler
    /// method.
    /// </summary>
    public void GC_UpdateWar_Xtreme_Info(MsgReader reader)
    {
        GC_UpdateWar_Xtreme_Info_Msg msg = new GC_UpdateWar_Xtreme_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_UpdateWar_Xtreme_Info(msg);
        }
    }

    /// <summary>
    /// Elite and hard-wave gift updates use separate message types and handler methods, though
    /// their readers are otherwise identical.
    /// </summary>
    public void GC_UpdateEliteWar_Gift_Info(MsgReader reader)
    {
        GC_UpdateEliteWar_Gift_Info_Msg msg = new GC_UpdateEliteWar_Gift_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_UpdateEliteWar_Gift_Info(msg);
        }
    }

    public void GC_War_HardWave_Info(MsgReader reader)
    {
        GC_War_HardWave_Info_Msg msg = new GC_War_HardWave_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_War_HardWave_Info(msg);
        }
    }

    public void GC_UpdateWar_HardWave_Info(MsgReader reader)
    {
        // Hard-wave info and its update go to separate handler methods, so changing one handler
        // leaves the other untouched.
        GC_UpdateWar_HardWave_Info_Msg msg = new GC_UpdateWar_HardWave_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_UpdateWar_HardWave_Info(msg);
        }
    }

    public void GC_UpdateHardWave_Gift_Info(MsgReader reader)
    {
        GC_UpdateHardWave_Gift_Info_Msg msg = new GC_UpdateHardWave_Gift_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_UpdateHardWave_Gift_Info(msg);
        }
    }

    public void GC_War_End(MsgReader reader)
    {
        // War end is read and checked like the rest, and nothing here orders it relative to
        // GC_War_Start.
        GC_War_End_Msg msg = new GC_War_End_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_War_End(msg);
        }
    }

    public void GC_War_Info(MsgReader reader)
    {
        GC_War_Info_Msg msg = new GC_War_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_War_Info(msg);
        }
    }

    public void GC_War_Hero_In(MsgReader reader)
    {
        GC_War_Hero_In_Msg msg = new GC_War_Hero_In_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_War_Hero_In(msg);
        }
    }

    public void GC_War_getReward(MsgReader reader)
    {
        GC_War_getReward_Msg msg = new GC_War_getReward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_War_getReward(msg);
        }
    }

    public void GC_Reset_WaveInfo(MsgReader reader)
    {
        GC_Reset_WaveInfo_Msg msg = new GC_Reset_WaveInfo_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_Reset_WaveInfo(msg);
        }
    }

    public void GC_War_Report(MsgReader reader)
    {
        GC_War_Report_Msg msg = new GC_War_Report_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_War_Report(msg);
        }
    }

    public void GC_Update_WavePvp(MsgReader reader)
    {
        GC_Update_WavePvp_Msg msg = new GC_Update_WavePvp_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_Update_WavePvp(msg);
        }
    }

    public void GC_UpdateFirstKill_Info(MsgReader reader)
    {
        GC_UpdateFirstKill_Info_Msg msg = new GC_UpdateFirstKill_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_UpdateFirstKill_Info(msg);
        }
    }

    public void GC_UpdateMaxWaveCount_Info(MsgReader reader)
    {
        // The last registered reader; any new reply type follows the same three steps and needs
        // its own Register line.
        GC_UpdateMaxWaveCount_Info_Msg msg = new GC_UpdateMaxWaveCount_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarGCHandler.GC_UpdateMaxWaveCount_Info(msg);
        }
    }
}
