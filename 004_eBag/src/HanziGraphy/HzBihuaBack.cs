namespace eBag.HanziGraphy
{
    /// <summary>
    /// Step between the bytes of a strokebin hex string and the stroke reader of HanziGraphyWpf.
    /// </summary>
    public static class HzBihuaBack
    {
        /// <summary>
        /// The code holds no rule for this step, so the bytes are handed on as they are: the
        /// received data is read in the layout ReadFile and getStroke document (stroke count as a
        /// 4-byte little-endian value at offset 16, stroke records from offset 24).
        /// </summary>
        public static byte[] GetNewBiHuaByteBack(byte[] raw)
        {
            return raw;
        }
    }
}
