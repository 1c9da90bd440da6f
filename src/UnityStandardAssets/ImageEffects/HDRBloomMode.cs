/*
 * Three-way setting, Auto, On or Off, with implicit values 0 to 2.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum HDRBloomMode
	{
		Auto,
		On,
		Off
	}
}
