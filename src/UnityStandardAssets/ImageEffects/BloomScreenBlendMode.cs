/*
 * Two blend choices, Screen and Add, with explicit values 0 and 1.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum BloomScreenBlendMode
	{
		Screen = 0,
		Add = 1,
	}
}
