using System;
using System.Globalization;

namespace Gibbed.DwarfFortress.Utilities
{
    /// <summary>
    /// A byte pattern from lookup.xml: hex bytes separated by spaces, "??" for any byte.
    /// </summary>
    public class ByteSearch
    {
        private byte[] Bytes;
        private bool[] Wildcards;

        public int Size
        {
            get { return this.Bytes.Length; }
        }

        public ByteSearch(string pattern)
        {
            string[] parts = pattern.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            this.Bytes = new byte[parts.Length];
            this.Wildcards = new bool[parts.Length];

            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i] == "??")
                {
                    this.Wildcards[i] = true;
                    continue;
                }

                this.Bytes[i] = byte.Parse(parts[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Returns the offset of the first match within the first length bytes of buffer, or
        /// UInt32.MaxValue when there is none.
        /// </summary>
        public UInt32 Match(byte[] buffer, int length)
        {
            for (int start = 0; start + this.Bytes.Length <= length; start++)
            {
                int i = 0;
                while (i < this.Bytes.Length &&
                    (this.Wildcards[i] == true || buffer[start + i] == this.Bytes[i]))
                {
                    i++;
                }

                if (i == this.Bytes.Length)
                {
                    return (UInt32)start;
                }
            }

            return UInt32.MaxValue;
        }
    }
}
