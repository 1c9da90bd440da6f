using UnityEngine;

#if UNITY_ANDROID || UNITY_EDITOR
public enum GPGTurnBasedUserMatchStatus
{
	Invited,        //Invited, but hasn't received or processed invitation
	AwaitingTurn,   //Someone else's turn
	YourTurn,       //Your turn
	MatchCompleted //Your turn - match completed!
}
#endif
