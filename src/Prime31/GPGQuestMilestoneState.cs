#if UNITY_ANDROID || UNITY_EDITOR
namespace Prime31
{
	public enum GPGQuestMilestoneState
	{
		NotCompleted,
		CompletedNotClaimed,
		Claimed
	}
}
#endif
