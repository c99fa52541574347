namespace eBag.DataStruct
{
    /// <summary>
    /// Type of a start_info sent to ralsaTor (StartLinkInfo.Type); ralsaTor reads the same numbers
    /// </summary>
    public enum LinkType
    {
        /// <summary>push the screen to the local nginx</summary>
        OnlyBroadCast = 1,
        /// <summary>teacher live: the publisher window</summary>
        OnlyLive = 2,
        /// <summary>push to the local nginx and the live address</summary>
        BothLive = 3,
        /// <summary>play the teacher's stream</summary>
        TeacherLive = 4,
        /// <summary>play the students' cast screens</summary>
        RevCastscreen = 5,
        /// <summary>play the pad's cast</summary>
        TeacherCastscreen = 6
    }
}
