/*
 * Ten draw styles; None is first, so it is the default value.
 */
namespace eBag.CaptureScreen.Enum
{
	public enum DrawStyle
	{
		None,
		Rectangle,
		Ellipse,
		Arrow,
		Text,
		Line,
		Question,
		SingleTopic,
		MutipleTopic,
		DecideTopic
	}
}
