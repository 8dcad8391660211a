/// <summary>
/// Number texts for the labels: the level shows as its plain decimal digits ("12").
/// </summary>
public static class RaldaraSimpleNumberFormater
{
	public static string FormatNumberForText(int numberToFormat)
	{
		return numberToFormat.ToString ();
	}
}
