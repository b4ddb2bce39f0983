/// <summary>
/// The banner sizes DMAD offers in the Inspector.
/// </summary>
public enum BannerType {
	BANNER,
	IAB_BANNER,
	LEADERBOARD,
	MEDIUM_RECTANGLE,
	SMART_BANNER
}
