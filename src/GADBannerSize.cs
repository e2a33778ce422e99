/// <summary>
/// Banner size choices, numbered explicitly from 1 to 5, not from zero.
/// </summary>
public enum GADBannerSize {
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
};
