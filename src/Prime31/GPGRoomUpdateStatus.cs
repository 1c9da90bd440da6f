using UnityEngine;

#if UNITY_ANDROID || UNITY_EDITOR
namespace Prime31
{
	public enum GPGRoomUpdateStatus
	{
		STATUS_OK = 0,
		STATUS_CLIENT_RECONNECT_REQUIRED = 2,
		/**
		 * The real time connection failed.
		 */
		STATUS_REAL_TIME_CONNECTION_FAILED = 7000,
		
		/**
		 * Multiplayer is disabled due to Play Games backend issues
		 * or multiplayer shut off for the particular version. Check for update and/or try again later.
		 */
		STATUS_MULTIPLAYER_DISABLED = 6003,
		
		/**
		 * An internal error has occurred in the Play Games Services client library. This is an indication of
		 * possible app misconfiguration, and not a problem with the network. If configuration checks out,
		 * check our troubleshooting site for known issues.
		 */
		STATUS_INTERNAL_ERROR		= 1,
		
		/**
		 * An indicator for an unknown status being thrown back from the Android codebase.
		 */
		STATUS_IOS_DOESNT_HAVE_THIS		= 666
	}
}
#endif
