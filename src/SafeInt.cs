/// <summary>
/// An int stat field; it converts to and from int, so it is used like one.
/// </summary>
public struct SafeInt
{
    private int value;

    public SafeInt(int value)
    {
        this.value = value;
    }

    public static implicit operator int(SafeInt safeInt)
    {
        return safeInt.value;
    }

    public static implicit operator SafeInt(int value)
    {
        return new SafeInt(value);
    }

    public override string ToString()
    {
        return value.ToString();
    }
}
