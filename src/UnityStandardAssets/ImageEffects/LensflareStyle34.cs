/*
 * Three lens flare styles, valued 0 through 2 implicitly in declaration order.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum LensflareStyle34
	{
		Ghosting,
		Anamorphic,
		Combined,
	}
}
