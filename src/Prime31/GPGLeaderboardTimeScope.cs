#if UNITY_ANDROID || UNITY_EDITOR
namespace Prime31
{
	public enum GPGLeaderboardTimeScope : int
	{
		Unknown = -1,
		Today = 1,
		ThisWeek = 2,
		AllTime = 3
	}
}
#endif
