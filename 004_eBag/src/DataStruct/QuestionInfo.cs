/*
 * Question message record with two image strings, a number and ext, which defaults to empty rather
 * than null.
 */
namespace eBag.DataStruct
{
    public class QuestionInfo
    {
        public string action;
        public string type;
        public string exercisesImg;
        public string exercisesImg2;
        public string questionNum;
        public string ext = "";
    }
}
