/*
 * Six direction values; Herizontal is first, so the default is Herizontal, not None.
 */
namespace eBag.Curtaindraw
{
	public enum MouseDirection
	{
		Herizontal,
		Vertical,
		Top,
		Left,
		Declining,
		None
	}
}
