/*
 * Teacher login record holding a name, id, access token and response details.
 */
namespace eBag.DataStruct
{
    public class TeacherInfo
    {
        /// <summary>
        /// Only the name and id appear in the text; the token and response fields are left out.
        /// </summary>
        public override string ToString()
        {
            return string.Format("teacherName:{0},teacherId{1}", F_teacher_name, F_teacher_id);
        }

        public string F_teacher_name { get; set; }

        public string F_teacher_id { get; set; }

        public string F_teacher_accessToken { get; set; }

        public string F_responseMsg { get; set; }

        public int F_responseNo;
    }
}
