using UnityEngine;

#if UNITY_ANDROID || UNITY_IPHONE || UNITY_EDITOR
namespace Prime31
{
	public enum FacebookSessionLoginBehavior
	{
		SSO_ONLY,
		SSO_WITH_FALLBACK,
		SUPPRESS_SSO
	}
}
#endif
