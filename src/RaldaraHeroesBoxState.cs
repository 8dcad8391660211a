/// <summary>
/// Four hero box states, valued 0 (Locked) to 3 (Facebook).
/// </summary>
public enum RaldaraHeroesBoxState
{ 
    Locked,
    Unlocked,
    Selected,
    Facebook
}
