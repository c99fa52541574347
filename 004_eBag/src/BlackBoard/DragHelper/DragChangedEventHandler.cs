/*
 * Delegate type for handlers that receive a sender and DragChangedEventArgs.
 */
namespace eBag.BlackBoard.DragHelper
{
	public delegate void DragChangedEventHandler(object Sender, DragChangedEventArgs e);
}
