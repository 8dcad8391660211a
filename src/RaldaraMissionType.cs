/// <summary>
/// Two mission kinds: Endless is 0 and Collect is 1.
/// </summary>
public enum RaldaraMissionType
{
    Endless,
    Collect
}
