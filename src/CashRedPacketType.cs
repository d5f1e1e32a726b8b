/// <summary>
/// Two red packet kinds: LevelRedPacket is 0 and chargeRedPacket is 1.
/// </summary>
public enum CashRedPacketType
{
    LevelRedPacket,
    chargeRedPacket
}
