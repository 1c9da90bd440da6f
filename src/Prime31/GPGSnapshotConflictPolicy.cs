using UnityEngine;

#if UNITY_ANDROID || UNITY_EDITOR
namespace Prime31
{
	public enum GPGSnapshotConflictPolicy {
	    LastKnownGood = 2, // Instruct the SDK to choose the last-known good version
	    MostRecentlyModified = 3 // Instruct the SDK to select whichever snapshot has the most-recently modified timestamp 
	}
}
#endif
