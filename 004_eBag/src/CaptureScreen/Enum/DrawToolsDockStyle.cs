/*
 * Four dock positions for the draw tools; None is the default value.
 */
namespace eBag.CaptureScreen.Enum
{
	public enum DrawToolsDockStyle
	{
		None,
		Top,
		BottomUp,
		Bottom
	}
}
