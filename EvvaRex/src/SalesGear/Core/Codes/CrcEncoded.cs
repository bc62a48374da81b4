/*
 * Extends the payload layout with a trailing slot of crcLength bits that carries a 16-bit CRC over
 * the code's bits read as bytes. Reading Code stamps a fresh CRC into that slot first; setting
 * Code records the CRC it arrived with, and validation recomputes and compares.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.SalesGear.Core.Codes
{
    public class CrcEncoded : EncodedCore
    {
        protected const int DefaultCrcSize = 16;

        private readonly int _crcLength;
        private int _crc = 0;

        public CrcEncoded(int codeLength, string key, int[] payloadSizes, int crcLength)
            : base(codeLength, key, Helper(crcLength, payloadSizes))
        {
            _crcLength = crcLength;
        }
        public override string Code
        {
            get
            {
                AddCrc();
                return base.Code;
            }
            set
            {
                base.Code = value;
                if (_crcLength > 0)
                {
                    // Captured now because CalcCrc clears the slot, which would erase the received
                    // value.
                    _crc = GetCrc();
                }
            }
        }
        private static int[] Helper(int crcLength, int[] payloadSizes)
        {
            List<int> temp = new List<int>(payloadSizes);
            if (crcLength > 0)
            {
                temp.Add(crcLength);
            }

            return temp.ToArray();
        }
        /// <summary>
        /// Xors the byte into the high half, then shifts eight times, xoring 0x1021 when the tested
        /// top bit is set; the ushort casts keep it to 16 bits.
        /// </summary>
        private void UpateCrc(ref ushort crc, int c)
        {
            crc = (ushort)(crc ^ (c << 8));
            for (int i = 0; i < 8; i++)
            {
                if (((crc ^ c) & 0x8000) != 0)
                {
                    crc = (ushort)((crc << 1) ^ 0x1021);
                }
                else
                {
                    crc = (ushort)(crc << 1);
                }
            }

            crc = (ushort)(crc << 1);
        }

        private int CalcCrc()
        {
            // Zeroed first so the stored CRC never feeds into its own computation.
            Payload[PayloadLength - 1] = 0;

            // Left at 8 afterwards; EncodedCore's Code getter sets 5 again before mapping
            // characters.
            Bits.Grouping = 8;
            // Bytes cover all bits but the CRC width, rounded up: a 25-character code has 125
            // bits, less 16 leaves 109, so 14 bytes.
            int size = ((int)Math.Ceiling((Bits.Length - _crcLength) / 8d));
            List<int> chars = new List<int>(size);
            for (int i = 0; i < size; i++)
            {
                chars.Add(Bits.GroupValue[i]);
            }

            ushort crc = 0;
            foreach (int c in chars)
            {
                UpateCrc(ref crc, c);
            }

            return crc;
        }

        private int GetCrc()
        {
            return Payload[PayloadLength - 1];
        }

        private void AddCrc()
        {
            Payload[PayloadLength - 1] = CalcCrc();
        }

        protected override void DoValidate()
        {
            base.DoValidate();

            int crc = CalcCrc();
            if (crc != _crc)
            {
                throw new Exception("Invalid Crc");
            }
        }
    }
}
