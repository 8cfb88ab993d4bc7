/// <summary>
/// Groups the achievement and leaderboard identifier strings as compile-time constants, so callers
/// refer to each one by field name instead of repeating the literal.
/// </summary>
public static class GPGSIds {
	public const string achievement_phenomenon =
		"ACHIEVEMENT_ID_PHENOMENON";

	public const string achievement_better_than_pel__maradona =
		"ACHIEVEMENT_ID_BETTER_THAN";

	public const string achievement_legend =
		"ACHIEVEMENT_ID_LEGEND";

	public const string achievement_first_step =
		"ACHIEVEMENT_ID_FIRST_STEP";

	public const string leaderboard_top_list =
		"LEADERBOARD_ID_TOP_LIST";

	public const string achievement_amateur =
		"ACHIEVEMENT_ID_AMATEUR";

	public const string achievement_professional =
		"ACHIEVEMENT_ID_PROFESSIONAL";

}
