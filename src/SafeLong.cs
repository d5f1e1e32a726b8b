/// <summary>
/// A long stat field; it converts to and from long, so it is used like one.
/// </summary>
public struct SafeLong
{
    private long value;

    public SafeLong(long value)
    {
        this.value = value;
    }

    public static implicit operator long(SafeLong safeLong)
    {
        return safeLong.value;
    }

    public static implicit operator SafeLong(long value)
    {
        return new SafeLong(value);
    }

    public override string ToString()
    {
        return value.ToString();
    }
}
