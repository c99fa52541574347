/*
 * Settable record of a type code, a scale and two string lists, which start null.
 */
namespace eBag.DataStruct
{
    using System;
    using System.Collections.Generic;

    public class StartLinkInfo
    {
        public int Type { get; set; }

        public List<string> UrlList { get; set; }

        public double Scale { get; set; }

        public List<string> StudentName { get; set; }
    }
}
