using UnityEngine;

#if UNITY_ANDROID || UNITY_IPHONE || UNITY_EDITOR
public enum VungleAdOrientation
{
	AutoRotate = 0,
	MatchVideo = 1
}
#endif
