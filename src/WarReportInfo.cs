/// <summary>
/// Battle report header: the wave, the player, the battle time and the real time in tenths of a
/// second, and the number of the report.
/// </summary>
public class WarReportInfo
{
    public int waveId;
    public long roleUid;
    public short battleTime;
    public short realBattleTime;
    public int warReoprtCode;

    public void Read(MsgReader reader)
    {
        waveId = reader.readInt();
        roleUid = reader.readLong();
        battleTime = reader.readShort();
        realBattleTime = reader.readShort();
        warReoprtCode = reader.readInt();
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(waveId);
        writer.writeLong(roleUid);
        writer.writeShort(battleTime);
        writer.writeShort(realBattleTime);
        writer.writeInt(warReoprtCode);
    }
}
