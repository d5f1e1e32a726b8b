/// <summary>
/// Delegate type for callbacks that take one bool and return nothing.
/// </summary>
public delegate void BoolDelegate(bool b);
