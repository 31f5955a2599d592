/*
 * Two levels of tweaking controls, basic or complex, numbered 0–1.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum TweakMode34
	{
		Basic = 0,
		Complex = 1,
	}
}
