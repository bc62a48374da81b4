/*
 * Round-trips values through the code encodings and checks what makes a decoded code valid. Each
 * test writes values into one encoder, then copies its Code string into a fresh encoder built with
 * the same arguments and reads the values back. Bits is tested on its own for fields that cross
 * byte boundaries. EncodedAttribute is tested for how it turns its settings into rate sizes and
 * counts.
 */
using System;
using EvvaRex.SalesGear.Core.Codes;
using Xunit;

namespace Core.Tests
{
    // The code encodings: bit fields, CRC, dated codes, rate codes and the Encoded attribute.
    public class CodeTests
    {
        /// <summary>
        /// A 32-character charset, as KeyMustHave32Characters requires; writer and reader must use
        /// the same one.
        /// </summary>
        private const string Key = "UMWK5QP34HLBZTRXGJV6NYCA8F792SDE";

        /// <summary>
        /// A dated code with one extra payload field, read and written through Payload[3]; each
        /// test picks the validity period and its unit.
        /// </summary>
        private class Payload : DateEncoded
        {
            public Payload(int validPeriod, PeriodType periodType)
                : base(8, Key, new[] { 7 }, 16, DateEncoded.CodeStartYear, validPeriod, periodType)
            {
            }

            public int Value
            {
                get { return Payload[3]; }
                set { Payload[3] = value; }
            }
        }

        [Fact]
        public void BitsReadBackAcrossByteBoundaries()
        {
            // A 40-bit buffer whose indexer takes a start bit and a width. 1234 fits in 11 bits
            // (at most 2047) and spans bits 3 to 13, across the first byte boundary.
            var bits = new Bits(40);
            IBitsValue value = bits.Value;

            value[3, 11] = 1234;
            value[20, 5] = 17;
            // With groups of 5 bits, group 4 starts at bit 20, exactly where 17 was written.
            bits.Grouping = 5;

            Assert.Equal(1234, value[3, 11]);
            Assert.Equal(17, bits.GroupValue[4]);
            // A width of 33 throws even though bits 0 to 32 lie inside the 40-bit buffer.
            Assert.Throws<ArgumentOutOfRangeException>(() => value[0, 33]);
        }

        [Fact]
        public void CodeStringRoundTripsAndPassesCrc()
        {
            var code = new Payload(3, PeriodType.Day) { StartDate = DateTime.Today, Value = 99 };
            // A fresh instance given the same Code gives back the value and the start date, and
            // its CRC matches.
            var read = new Payload(3, PeriodType.Day) { Code = code.Code };

            Assert.Equal(99, read.Value);
            Assert.Equal(DateTime.Today, read.StartDate);
            Assert.True(read.IsValid());
        }

        [Fact]
        public void ChangedCharacterFailsCrc()
        {
            var code = new Payload(3, PeriodType.Day) { StartDate = DateTime.Today, Value = 99 }.Code;
            // Swaps the third character for another character of the key, U or M, so the string
            // still decodes but no longer matches its CRC.
            var changed = code.Substring(0, 2) + (code[2] == 'U' ? 'M' : 'U') + code.Substring(3);

            Assert.False(new Payload(3, PeriodType.Day) { Code = changed }.IsValid());
        }

        [Fact]
        public void KeyMustHave32Characters()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => new CrcEncoded(8, "ABC", new[] { 7 }, 16));
        }

        [Theory]
        [InlineData(0, PeriodType.Day, 3, true)]
        [InlineData(-3, PeriodType.Day, 3, false)]
        [InlineData(1, PeriodType.Day, 3, false)]
        [InlineData(-31, PeriodType.Month, 2, true)]
        [InlineData(-100, PeriodType.Month, 2, false)]
        [InlineData(-400, PeriodType.Continuous, 0, true)]
        public void StartDateAndPeriodDecideValidity(int startOffset, PeriodType periodType, int validPeriod, bool valid)
        {
            // A 3-day code is valid on its start day, but not once three days have passed and not
            // before its start. A 2-month code still covers 31 days back but not 100. A Continuous
            // code stays valid 400 days on.
            var code = new Payload(validPeriod, periodType) { StartDate = DateTime.Today.AddDays(startOffset) };
            var read = new Payload(validPeriod, periodType) { Code = code.Code };

            Assert.Equal(valid, read.IsValid());
        }

        [Fact]
        public void RatesAreScaledByTheDividerAndTruncated()
        {
            // RateDetails(11, 2) and (6, 1) give three rates, indices 0 and 1 then 2, stored
            // scaled by a divider of 100.
            var rates = new RatesEncoded(new[] { new RateDetails(11, 2), new RateDetails(6, 1) }, Key, 1, PeriodType.Continuous, 100);
            rates.StartDate = DateTime.Today;
            // 12.349 × 100 = 1234.9, which is truncated to 1234 and reads back as 12.34; 7.25
            // scales to exactly 725.
            rates[0] = 12.349m;
            rates[1] = 7.25m;
            // The two-argument indexer with true carries the negative -0.2 through the code and
            // back.
            rates[2, true] = -0.2m;

            var read = new RatesEncoded(new[] { new RateDetails(11, 2), new RateDetails(6, 1) }, Key, 1, PeriodType.Continuous, 100) { Code = rates.Code };

            Assert.Equal(12.34m, read[0]);
            Assert.Equal(7.25m, read[1]);
            Assert.Equal(-0.2m, read[2, true]);
            Assert.True(read.IsValid());
        }

        [Fact]
        public void NamedEncodedAttributeSizesRatesForTheUpperLimit()
        {
            // An upper limit of 12 at divider 100 is 1200, which needs 11 bits (1024 ≤ 1200 <
            // 2048). DecimalPlaces of 12 shows up as a rate count of 12, and ValidPeriod defaults
            // to 1.
            var attribute = new EncodedAttribute { UpperLimit = 12.00f, DecimalPlaces = 12, Charset = Key, PercentFlag = 100 };

            Assert.Equal(11, attribute.Rates[0].Size);
            Assert.Equal(12, attribute.Rates[0].Count);
            Assert.Equal(Key, attribute.Key);
            Assert.Equal(100, attribute.Divider);
            Assert.Equal(1, attribute.ValidPeriod);
        }

        [Fact]
        public void NamedEncodedAttributeTakesIncreasesAsSizeCountPairs()
        {
            // Read as size and count pairs: one 8-bit rate, then 21 of 5 bits, 22 rates in all, so
            // rate 1 is the first 5-bit one.
            var attribute = new EncodedAttribute { Charset = Key, IncreasesEncoded = new[] { 8, 1, 5, 21 }, PercentFlag = 1 };

            Assert.Equal(22, attribute.RateCount);
            Assert.Equal(5, attribute.Rates[1].Size);
        }
    }
}
