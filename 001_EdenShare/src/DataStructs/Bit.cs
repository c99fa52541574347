using System;

namespace Eden.Share.DataStructs
{
    /// <summary>
    /// One bit of a byte: 0 or 1
    /// </summary>
    [Serializable]
    public struct Bit
    {
        public static readonly Bit Zero = new Bit(false);
        public static readonly Bit One = new Bit(true);

        private readonly bool _value;

        private Bit(bool value)
        {
            _value = value;
        }

        /// <summary>
        /// A masked byte is 0 or a single bit: any non-zero value is 1
        /// </summary>
        public static explicit operator Bit(byte value)
        {
            return new Bit(value != 0);
        }

        public static implicit operator byte(Bit bit)
        {
            return bit._value ? (byte)1 : (byte)0;
        }

        public override string ToString()
        {
            return _value ? "1" : "0";
        }
    }
}
