namespace eBag.Sockets
{
    /// <summary>
    /// Addresses of the local lesson server (one port serves HTTP and WebSocket) and of the lesson
    /// browser
    /// </summary>
    public static class SeverUrlHelper
    {
        private const string Host = "127.0.0.1";

        public static string GetWinSocketSever(int port)
        {
            return $"ws://{Host}:{port}/websocket";
        }

        public static string GetTeacherInfoSever(int port)
        {
            return $"http://{Host}:{port}/v1/teacher/info";
        }

        public static string GetLessonhistoryid(int port)
        {
            return $"http://{Host}:{port}/v1/teacher/lessonhistoryid";
        }

        public static string GetLocalIpInfoServer(int port)
        {
            return $"http://{Host}:{port}/v1/teacher/localip";
        }

        public static string GetUploadLogSever(int port)
        {
            return $"http://{Host}:{port}/v1/teacher/uploadlog";
        }

        public static string GetAllStudentIpInfoServer(int port)
        {
            return $"http://{Host}:{port}/v1/teacher/studentips";
        }

        /// <summary>
        /// The lesson browser's request to bring the lesson forward, on the port of WS 622
        /// </summary>
        public static string ShowLesson(int teacherPort)
        {
            return $"http://{Host}:{teacherPort}/ShowLesson";
        }
    }
}
