/*
 * Wraps a fixed-length BitArray, all bits false at first, and reads or writes it three ways:
 * single bits, equal-width groups of Grouping bits through GroupValue, and runs of up to 32 bits
 * through Value. Both int views treat the lower bit index as the more significant bit. Grouping is
 * shared state that GroupValue reads on every call, so callers set it before use.
 */
using System;
using System.Collections;
using System.Text;

namespace EvvaRex.SalesGear.Core.Codes
{
    public class Bits : IBitsValue, IBitsGroupValue
    {
        private readonly BitArray _bits;
        private int _grouping;

        public Bits(int length)
        {
            _bits = new BitArray(length, false);
        }

        public int Grouping
        {
            get { return _grouping; }
            set { _grouping = value; }
        }

        public int Length
        {
            get { return _bits.Length; }
        }

        public bool this[int index]
        {
            get { return _bits[index]; }
            set { _bits[index] = value; }
        }

        public IBitsGroupValue GroupValue
        {
            get { return this; }
        }

        public IBitsValue Value
        {
            get { return this; }
        }

        /// <summary>
        /// Group index times Grouping gives the first bit; with Grouping 5, index 2 reads bits 10
        /// to 14, and bits 1,0,1,1,0 give 22.
        /// </summary>
        int IBitsGroupValue.this[int index]
        {
            get
            {
                int bitIndex = index * _grouping;
                int result = 0;
                for (int i = 0; i < _grouping; i++)
                {
                    result = (result << 1) | MapBool(_bits[bitIndex + i]);
                }

                return result;
            }
            set
            {
                int start = index * _grouping;
                // The mask tests bit 7 minus valIndex of value, so starting from 3 it writes
                // value's bits 4, 3, 2 and on in turn; with Grouping 5, value 22 writes 1,0,1,1,0.
                int valIndex = 3;
                for (int i = 0; i < _grouping; i++)
                {
                    _bits[i + start] = (int)(((value << valIndex) & 0x80)) != 0;
                    valIndex++;
                }
            }
        }

        int IBitsValue.this[int start, int count]
        {
            get
            {
                if (count > 32)
                {
                    throw new ArgumentOutOfRangeException("count");
                }

                int result = 0;
                for (int i = start; i < start + count; i++)
                {
                    result = (result << 1) | MapBool(_bits[i]);
                }

                return result;
            }

            set
            {
                if (count > 32)
                {
                    throw new ArgumentOutOfRangeException("count");
                }

                // Puts value's low bytes most significant first: BitConverter's little-endian
                // order on common platforms is reversed over the bytes in use, and rem counts the
                // unused high bits of the first one. For count 12 and 0xABC the bytes become
                // 0x0A,0xBC with rem 4, so four bits 1010 are written, then eight bits 10111100;
                // bits above count are dropped.
                int length = (int)Math.Ceiling(count / 8d);
                byte[] bytes = BitConverter.GetBytes(value);
                Array.Reverse(bytes, 0, length);

                int rem = count % 8;
                if (rem != 0)
                {
                    rem = 8 - rem;
                }

                for (int i = 0; i < length; i++)
                {
                    for (int j = 0; j < Math.Min((8 - rem), 8); j++)
                    {
                        _bits[start + j] = (int)(((bytes[i] << j + rem) & 0x80)) != 0;
                    }

                    if (rem != 0)
                    {
                        start += 8 - rem;
                    }
                    else
                    {
                        start += 8;
                    }

                    rem = 0;
                }
            }
        }

        public void Clear()
        {
            _bits.SetAll(false);
        }

        private static int MapBool(bool value)
        {
            return value ? 1 : 0;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // One line per bit, True or False, in index order.
            foreach (bool b in _bits)
            {
                builder.AppendLine(b.ToString());
            }

            return builder.ToString();
        }
    }
}
