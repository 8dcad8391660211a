/// <summary>
/// Three modes for the no-money menu: Normal, Heroes and Continue.
/// </summary>
public enum RaldaraGuiNoMoneyMenuState
{ 
    Normal,
    Heroes,
    Continue
}
