/*
 * Plain data for a player action tied to a student id and name.
 */
namespace eBag.Helper
{
    public class PlayerStruct
    {
        public string action { get; set; }
        public string studentId { get; set; }
        public string name { get; set; }
    }
}
