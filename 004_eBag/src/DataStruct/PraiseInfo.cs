/*
 * Message record naming an action, a student id and a praise type.
 */
namespace eBag.DataStruct
{
    public class PraiseInfo
    {
        public string action;
        public string studentId;
        public string praiseType;
    }
}
