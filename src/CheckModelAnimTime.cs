/// <summary>
/// Delegate type for callbacks that receive a float time and return nothing.
/// </summary>
public delegate void CheckModelAnimTime(float time);
