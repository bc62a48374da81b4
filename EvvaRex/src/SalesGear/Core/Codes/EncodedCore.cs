/*
 * Turns a code string into bits and back: each character is its index in a 32-character key, five
 * bits wide, so codeLength characters give codeLength times 5 bits. Those bits are read as a run
 * of integer payload fields whose widths are given in order, each optionally signed. Validate
 * throws on an invalid code and IsValid turns that into false; CrcEncoded and DateEncoded extend
 * DoValidate, each calling the base first.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace EvvaRex.SalesGear.Core.Codes
{   
    public class EncodedCore : IPayload
    {
        protected const int DefaultGroupSize = 5;
        
        private readonly List<char> _key;
        private readonly int[] _payloadSizes;
        private readonly int _codeLength;

        private readonly Bits _bits;

        public char ZeroChar
        {
            get { return _key[0]; }
        }

        public int CodeLength
        {
            get { return _codeLength; }
        }

        protected Bits Bits
        {
            get { return _bits; }
        }

        public EncodedCore(int codeLength, string key, int[] payloadSizes)
        {
            // Five bits hold 0 to 31, so the key must have exactly 32 characters.
            if (key.Length != 32)
            {
                throw new ArgumentOutOfRangeException(key);
            }

            _codeLength = codeLength;
            _key = new List<char>(key.ToCharArray());
            _payloadSizes = payloadSizes;

            _bits = new Bits(_codeLength * DefaultGroupSize);
        }

        protected int PayloadLength
        {
            get { return _payloadSizes.Length; }
        }

        protected int BitsLength
        {
            get { return _bits.Length; }
        }

        protected virtual void DoValidate()
        {
            if (string.IsNullOrEmpty(Code))
            {
                throw new Exception("Invalid Code string");
            }
        }

        /// <summary>
        /// Same check as the undated form for codes with no date rules.
        /// </summary>
        protected virtual void DoValidate(DateTime BackDatedDate)
        {
            if (string.IsNullOrEmpty(Code))
            {
                throw new Exception("Invalid Code string");
            }
        }
        /// <summary>
        /// Validate Back Dated Code
        /// </summary>
        public void Validate(DateTime BackDatedDate)
        {
            DoValidate(BackDatedDate);
        }
        /// <summary>
        /// Is Valid Back Dated Code
        /// </summary>
        public bool IsValid(DateTime BackDatedDate)
        {
            try
            {
                DoValidate(BackDatedDate);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Validate()
        {
            DoValidate();
        }

        public bool IsValid()
        {
            try
            {
                DoValidate();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public virtual string Code
        {
            get
            {
                // Reset on each read because CalcCrc leaves Grouping at 8.
                _bits.Grouping = DefaultGroupSize;

                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < _codeLength; i++)
                {
                    builder.Append(_key[_bits.GroupValue[i]]);
                }

                return builder.ToString();
            }
            set
            {
                // Length is checked before filtering, so dashes or spaces count toward it, and
                // filtering can leave fewer characters, whose missing groups stay zero after
                // Clear.
                if (value.Length != _codeLength)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                _bits.Clear();

              

                StringBuilder test1 = new StringBuilder();
                foreach (char c in value)
                {
                    if (char.IsDigit(c) || char.IsLetter(c))
                    {
                        test1.Append(char.ToUpper(c));
                    }
                }
                value = test1.ToString();


                _bits.Grouping = DefaultGroupSize;
                for (int i = 0; i < value.Length; i++)
                {
                    // A character missing from the key gives IndexOf -1, which writes all five
                    // bits set and decodes as the key's last character.
                    _bits.GroupValue[i] = _key.IndexOf(value[i]);
                }

                return;
            }
        }

        /// <summary>
        /// Sums the widths before index: for {5,4,3,16}, field 3 starts at bit 12.
        /// </summary>
        private int FindPayloadStart(int index)
        {
            int start = 0;
            for (int i = 0; i < index; i++)
            {
                start += _payloadSizes[i];
            }

            return start;
        }

        #region IPayLoad
        public IPayload Payload
        {
            get { return this; }
        }

        int IPayload.this[int index]
        {
            get { return Payload[index, false]; }
            set { Payload[index, false] = value; }
        }

        int IPayload.this[int index, bool signed]
        {
            get
            {
                int start = FindPayloadStart(index);
                // Signed fields are sign and magnitude: the first bit is the sign and the rest the
                // size, so -5 in a 6-bit field is 1 then 00101.
                int offSet = signed ? 1 : 0;
                int result = _bits.Value[start + offSet, _payloadSizes[index] - offSet];
                if (signed && _bits[start])
                {
                    result *= -1;
                }

                return result;
            }
            set
            {
                int start = FindPayloadStart(index);
                int offSet = signed ? 1 : 0;
                if (signed)
                {
                    _bits[start] = value < 0;
                }
                // Unsigned writes store the magnitude, so -5 written unsigned reads back as 5.
                _bits.Value[start + offSet, _payloadSizes[index] - offSet] = Math.Abs(value);
            }
        }

        #endregion

    }
}
