using UnityEngine;

#if UNITY_ANDROID || UNITY_IPHONE || UNITY_EDITOR
namespace Prime31
{
	public enum FacebookSessionDefaultAudience
	{
		None,
		OnlyMe,
		Friends,
		Everyone
	}
}
#endif
