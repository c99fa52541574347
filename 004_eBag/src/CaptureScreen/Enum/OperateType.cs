/*
 * None plus five drawing operations; None is the default value.
 */
namespace eBag.CaptureScreen.Enum
{
	public enum OperateType
	{
		None,
		DrawRectangle,
		DrawEllipse,
		DrawArrow,
		DrawLine,
		DrawText
	}
}
