/*
 * Four drawing tools: Pencil, Eraser, Line, Retangle; Pencil is the default value.
 */
namespace eBag.BlackBoard
{
	public enum ImageType
	{
		Pencil,
		Eraser,
		Line,
		Retangle
	}
}
