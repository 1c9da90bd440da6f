using UnityEngine;

#if UNITY_ANDROID || UNITY_EDITOR

public enum GPGTurnBasedMatchStatus
{
	AutoMatching,
	Active,
	Complete,
	Canceled,
	Expired,
	Deleted
}
#endif
