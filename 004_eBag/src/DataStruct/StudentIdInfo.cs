/*
 * Message pairing an action string with a student id.
 */
namespace eBag.DataStruct
{
    internal class StudentIdInfo
    {
        public string action;
        public string studentId;
    }
}
