/*
 * Message record carrying an action and an exercise image string.
 */
namespace eBag.DataStruct
{
    class FullScreenInfo
    {
        public string action;
        public string exercisesImg;
    }
}
