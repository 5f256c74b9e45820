/*
 * Three image source states: Normal, Neutral and Disabled; Normal is the default.
 */
namespace Core.GUI.Icons
{
	public enum ImageSourceModifier
	{
		Normal,
		Neutral,
		Disabled
	}
}
