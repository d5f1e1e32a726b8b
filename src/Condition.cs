/// <summary>
/// Internal int-backed enum of five conditions with explicit values 0 to 4.
/// </summary>
enum Condition : int
{
    InArray  = 0,
    InObject = 1,
    NotAProperty = 2,
    Property = 3,
    Value    = 4
    }
