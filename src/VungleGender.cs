using UnityEngine;

#if UNITY_ANDROID || UNITY_IPHONE || UNITY_EDITOR
public enum VungleGender
{
	None = -1,
	Male = 0,
	Female = 1
}
#endif
