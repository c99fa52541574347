/*
 * Maps one JSON writing sample onto typed properties through the Newtonsoft.Json key names shown
 * below; a key missing from the input, such as state in the sample line, leaves that property at
 * zero.
 */
using Newtonsoft.Json;
//{"action":0,"color":-16777216,"width":12,"penState":0,"x":0.4697425,"y":0.025790154}
namespace eBag.DataStruct
{
    /// <summary>
    /// 书写数据
    /// </summary>
    public class DrawData
    {
        [JsonProperty("action")]
        public int Action { get; set; }

        [JsonProperty("color")]
        public int Color { get; set; }

        [JsonProperty("penState")]
        public int PenState { get; set; }

        [JsonProperty("state")]
        public int State { get; set; }

        [JsonProperty("width")]
        public float Width { get; set; }

        [JsonProperty("x")]
        public float X { get; set; }

        [JsonProperty("y")]
        public float Y { get; set; }
    }
}
