/// <summary>
/// One mail of the mail list.
/// </summary>
public class MailData
{
    public Email email;
}
