using UnityEngine;

#if UNITY_ANDROID || UNITY_EDITOR

public enum GPGTurnBasedParticipantResultStatus
{
	Win,
	Loss,
	Tie,
	None,
	Disconnect,
	Disagreed
}
#endif
