/*
 * Two settings levels, Basic and Complex, valued 0 and 1 implicitly.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum TweakMode34
	{
		Basic,
		Complex,
	}

}
