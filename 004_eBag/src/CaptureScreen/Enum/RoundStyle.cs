/*
 * Six rounding modes for corners or sides; None is the default value.
 */
namespace eBag.CaptureScreen.Enum
{
	public enum RoundStyle
	{
		None,
		All,
		Left,
		Right,
		Top,
		Bottom
	}
}
