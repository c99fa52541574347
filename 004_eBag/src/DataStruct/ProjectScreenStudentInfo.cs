namespace eBag.DataStruct
{
    /// <summary>
    /// A student of the cast list (WS 361/629/631 studentList)
    /// </summary>
    public class ProjectScreenStudentInfo
    {
        public string UserId { get; set; }

        public string Name { get; set; }

        public string ImgUri { get; set; }

        public int Support { get; set; }
    }
}
