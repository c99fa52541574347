namespace eBag.Dialog
{
    /// <summary>
    /// Notice after a black screen (type 1, WS 346) or a search (type 2, WS 350) was sent: the
    /// SaveDialog notice with labText, closing itself after 2 s. MainWindow opens one at a time.
    /// </summary>
    public class BlackScreenExplanation : SaveDialog
    {
        public BlackScreenExplanation(string labText, int type)
            : base(labText)
        {
        }
    }
}
