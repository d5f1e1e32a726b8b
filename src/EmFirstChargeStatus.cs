/// <summary>
/// First-charge status from the server: 1 not charged, 2 charged, 3 gift received.
/// </summary>
public enum EmFirstChargeStatus
{
    ReceivedGift = 3,
}
