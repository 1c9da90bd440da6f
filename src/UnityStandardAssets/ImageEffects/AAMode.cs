/*
 * Lists seven anti-aliasing modes, valued 0 through 6 implicitly in declaration order.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum AAMode
	{
		FXAA2,
		FXAA3Console,
		FXAA1PresetA,
		FXAA1PresetB,
		NFAA,
		SSAA,
		DLAA,
	}
}
