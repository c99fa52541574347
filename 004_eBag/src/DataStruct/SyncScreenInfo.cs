/*
 * Plain data holders for screen sync messages; SyncScreenExt bundles a control size with lists of
 * path and ShapeData records.
 */
namespace eBag.DataStruct
{
    using System.Collections.Generic;

    public class AskStudentSyncInfo
    {
        public string action;
        public string studentId;
    }

    internal class SyncScreenData
    {
        public string Event;
        public string Value;
    }

    internal class SyncScreenExt
    {
        public int ControlHeight;
        public int ControlWidth;
        public List<GeometricPathData> pathDatas;
        public List<ShapeData> shapeDatas;
    }

    internal class SyncScreenInfo
    {
        public string action;
        public string xyData;
    }
}
