using System.Collections.Generic;
using Eden.Share.DataStructs;
using Eden.Share.Extensions;
using Xunit;

namespace eBag.Tests
{
    public class EdenShareTests
    {
        [Fact]
        public void IsEmpty_TellsEmptyFromFilledCollections()
        {
            Assert.True(new List<string>().IsEmpty());
            Assert.False(new List<string> { "a" }.IsEmpty());
        }

        [Fact]
        public void Bits_SplitsAByteLowBitFirst()
        {
            Bit[] bits = ((byte)0xA5).Bits();

            Assert.Equal(new byte[] { 1, 0, 1, 0, 0, 1, 0, 1 }, System.Array.ConvertAll(bits, b => (byte)b));
        }

        [Fact]
        public void BitHelpers_SetClearAndReadOneBit()
        {
            byte b = 0;
            b = b.SetBit(3);
            Assert.True(b.GetBit(3));
            Assert.Equal(8, b);
            Assert.Equal(0, b.ClearBit(3));
            Assert.Equal(8 | 1, b.ReverseBit(0));
        }

        [Fact]
        public void TaggedAdd_PutsTheItemsInTheListAndUnderTheirTags()
        {
            var list = new List<string>();
            list.Add("a", "tagged-add-vowel");
            list.AddRange(new[] { "b", "c" }, "tagged-add-consonant");

            Assert.Equal(new[] { "a", "b", "c" }, list);
            Assert.Equal(new[] { "b", "c" }, list.FindByTags("tagged-add-consonant"));
        }
    }
}
