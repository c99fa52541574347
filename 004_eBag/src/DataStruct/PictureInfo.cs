/*
 * Message record carrying an action and an image string.
 */
namespace eBag.DataStruct
{
    public class PictureInfo
    {
        public string action;
        public string img;
    }
}
