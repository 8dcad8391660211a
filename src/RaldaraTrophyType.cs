/// <summary>
/// Four trophy criteria, valued 0 to 3: endless score, heroes unlocked, missions completed and
/// level.
/// </summary>
public enum RaldaraTrophyType
{
    EndlessScore,
	UnlockedHeroesNum,
	MissionsCompletedNum,
	GetLevel
}
