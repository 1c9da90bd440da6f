using UnityEngine;

#if UNITY_ANDROID || UNITY_EDITOR
public enum GPGTurnBasedParticipantStatus
{
	Unknown = -1, // these participants are not connected to the game at all

	NotInvited, // these participants are listed in invitedPlayerIds, or automatchingPlayers,
	// but do not have specific playerIds associated with them yet.
	// They cannot have connections, and will move to Invited state when
	// they are assigned to connections via a join.

	Invited, // these participants can have connections, but are not are not connected because
	// the match has not started
	Joined, // these participants are actively involved in the game.
	Declined, // these participants have declined an invitation to autoMatch
	Left, // these participants have joined, but left the match without finishing
	Finished, // these participants have joined, and finished their turn
	Unresponsive // these participants have joined, but are not responsive
}
#endif
