/// <summary>
/// Holds string constants that map readable names to achievement and leaderboard IDs: twenty
/// achievements numbered 01 to 20 and two leaderboards, listed in no particular order. Callers
/// should refer to these names instead of writing the ID strings inline, so each ID is kept in one
/// place. Because they are const, their values are copied into calling code at build time, so a
/// changed ID reaches other assemblies only when those are rebuilt.
/// </summary>
public static class GPGSIds
{
	public const string achievement_08__band = "ACHIEVEMENT_08_ID";
	public const string achievement_17__empire = "ACHIEVEMENT_17_ID";
	public const string achievement_05__group = "ACHIEVEMENT_05_ID";
	public const string achievement_13__one_year = "ACHIEVEMENT_13_ID";
	public const string achievement_06__free_time = "ACHIEVEMENT_06_ID";
	public const string achievement_07__second_hand = "ACHIEVEMENT_07_ID";
	public const string achievement_04__hundred = "ACHIEVEMENT_04_ID";
	public const string leaderboard_extra_color__best_score = "LEADERBOARD_BEST_SCORE_ID";
	public const string achievement_18__happiness = "ACHIEVEMENT_18_ID";
	public const string achievement_12__40_days = "ACHIEVEMENT_12_ID";
	public const string achievement_15__half = "ACHIEVEMENT_15_ID";
	public const string achievement_20__party = "ACHIEVEMENT_20_ID";
	public const string achievement_09__night = "ACHIEVEMENT_09_ID";
	public const string achievement_19__peace = "ACHIEVEMENT_19_ID";
	public const string achievement_01__first_day = "ACHIEVEMENT_01_ID";
	public const string achievement_11__warriors = "ACHIEVEMENT_11_ID";
	public const string achievement_02__friends = "ACHIEVEMENT_02_ID";
	public const string leaderboard_extra_color__lvl = "LEADERBOARD_LVL_ID";
	public const string achievement_03__good_job = "ACHIEVEMENT_03_ID";
	public const string achievement_10__nice_trip = "ACHIEVEMENT_10_ID";
	public const string achievement_14__army = "ACHIEVEMENT_14_ID";
	public const string achievement_16__war = "ACHIEVEMENT_16_ID";
}
