/*
 * JSON record that maps an index and an array of path strings by key.
 */
using System;
using Newtonsoft.Json;

namespace eBag.DataStruct
{
    public class PagePathBean
    {
        [JsonProperty("index")]
        public int Index { get; set; }

        [JsonProperty("path")]
        public String[] Path { get; set; }
    }
}
