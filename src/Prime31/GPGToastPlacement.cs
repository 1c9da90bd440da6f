using UnityEngine;

#if UNITY_ANDROID || UNITY_EDITOR
namespace Prime31
{
	public enum GPGToastPlacement
	{
		Top = 0, Bottom = 1, Center = 2
	}
}
#endif
