/*
 * Pins the behaviour of the Function helper. It covers radix conversions and their zero fallbacks,
 * logging of a fallback, and text-to-hex packing. It also covers deep cloning, DES round trips and
 * errors, MD5, unit conversions under two cultures, numeric checks and the LRC checksum.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Xunit;

namespace Common.Tests
{
    public class FunctionTests
    {
        private readonly Function fn = Function.GetIns();

        public class Part
        {
            public string Name { get; set; }
            public int[] Sizes { get; set; }
        }

        private class NoDefaultConstructor
        {
            public NoDefaultConstructor(int value) { }
        }

        [Fact]
        public void RadixConversions()
        {
            Assert.Equal("012C", fn.Convert10To16(300, 4));
            // -1 with eight digits gives the 32-bit two's-complement form.
            Assert.Equal("FFFFFFFF", fn.Convert10To16(-1, 8));
            Assert.Equal("101", fn.Convert10To2(5, 8));
            Assert.Equal("0000000011111111", fn.Convert16To2("00FF"));
            Assert.Equal(5, fn.Convert2To10("101"));
            Assert.Equal(-7, fn.Convert10To2To10(-7));
            // Four hex digits are read as a signed 16-bit value, so FFFF is -1.
            Assert.Equal(-1, fn.Convert16To10("FFFF"));
            Assert.Equal(123, fn.Convert16To10("0000007B"));
        }

        [Fact]
        public void RadixConversionsFallBackOnWidthsAndBadInput()
        {
            // Unhandled forms give zero results instead of throwing: width 6 yields six zeros,
            // two-digit or non-hex input yields zeros, and a 2 in binary input yields 0; only a
            // negative width throws.
            Assert.Equal("000000", fn.Convert10To16(5, 6));
            Assert.Throws<ArgumentOutOfRangeException>(() => fn.Convert10To16(5, -1));
            Assert.Equal("00000000", fn.Convert16To2("FF"));
            Assert.Equal("0", fn.Convert16To2("ZZZZ"));
            Assert.Equal(0, fn.Convert2To10("102"));
            Assert.Equal(0, fn.Convert16To10("FF"));
            Assert.Equal(0, fn.Convert16To10("GGGG"));
        }

        [Fact]
        public void FallbackIsLoggedUnderTheBaseDirectory()
        {
            // Letters in binary input take the fallback path, which is expected to append an entry
            // to today's System log.
            fn.Convert2To10("not binary");
            // Log concatenates its folders onto the base directory as it is given.
            string file = AppDomain.CurrentDomain.BaseDirectory + Path.Combine("Log", "System",
                DateTime.Now.ToString("yyyyMM"), DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            Assert.Contains("Ect：System", File.ReadAllText(file));
        }

        [Fact]
        public void TextToAsciiHexWords()
        {
            // Each character becomes two hex digits (A is 41, B is 42), left-padded with zeros to
            // the width of 8.
            Assert.Equal("00004142", fn.ConvertStringToASCII("AB", 8));
            Assert.Equal("", fn.ConvertStringToASCII(null, 4));
            // Each string is cut into pairs with the two characters swapped, and a lone last
            // character gets a leading space (20). Every string fills two words, with 0000 for a
            // missing one, so AB gives 4241,0000 and ABC gives 4241,2043.
            Assert.Equal(new[] { "4241", "0000", "4241", "2043" },
                fn.ConvertStringToASCII(new[] { "AB", "ABC" }, 4, 2));
            Assert.Equal(new[] { "BA", "DC", " E" }, fn.SplitLength("ABCDE", 2));
            Assert.Empty(fn.SplitLength("", 2));
            // The piece length is used as a divisor, so 0 throws.
            Assert.Throws<DivideByZeroException>(() => fn.SplitLength("AB", 0));
            Assert.Equal("CBA", fn.UpSideDown("ABC"));
            Assert.Equal("", fn.UpSideDown(null));
        }

        [Fact]
        public void CloneCopiesDeeplyOrGivesDefault()
        {
            var part = new Part { Name = "P1", Sizes = new[] { 1, 2 } };
            Part copy = fn.Clone(part);
            Assert.NotSame(part, copy);
            Assert.NotSame(part.Sizes, copy.Sizes);
            Assert.Equal("P1", copy.Name);
            Assert.Equal(new[] { 1, 2 }, copy.Sizes);
            // A type without a parameterless constructor is expected to give null rather than
            // throw.
            Assert.Null(fn.Clone(new NoDefaultConstructor(1)));
        }

        [Fact]
        public void DesRoundTripsWithAGeneratedKey()
        {
            string key = fn.GenerateKey();
            Assert.Equal(8, key.Length);
            string cipher = fn.DESEncrypt("hello", key);
            // The five bytes of hello fit one eight-byte DES block, which shows as 16 upper-case
            // hex digits.
            Assert.Matches("^[0-9A-F]{16}$", cipher);
            Assert.Equal("hello", fn.DESDecrypt(cipher, key));
            // Key bytes above 127 must not all turn into '?': 16 keys hold about one by chance.
            string keys = string.Concat(Enumerable.Range(0, 16).Select(i => fn.GenerateKey()));
            Assert.InRange(keys.Count(c => c == '?'), 0, 12);
        }

        [Fact]
        public void DesErrorsReachTheCaller()
        {
            // A fixed key pins the exact cipher text, so any change in how it is produced shows up
            // here.
            Assert.Equal("B31A98651AB0ABE4", fn.DESEncrypt("hello", "12345678"));
            // Errors reach the caller: a key shorter than eight characters throws, and so do
            // cipher text that is not hex and a key that differs from the one used to encrypt.
            Assert.ThrowsAny<Exception>(() => fn.DESEncrypt("hello", "short"));
            Assert.ThrowsAny<CryptographicException>(() => fn.DESDecrypt("B31A98651AB0ABE4", "87654321"));
            Assert.Throws<FormatException>(() => fn.DESDecrypt("ZZZZ", "12345678"));
        }

        [Fact]
        public void Md5IsUpperCaseHex()
        {
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", fn.GetMd5("abc"));
            Assert.Throws<ArgumentNullException>(() => fn.GetMd5(null));
        }

        [Fact]
        public void UnitConversions()
        {
            // Inches and centimetres use the factor 2.54 (10 in = 25.40 cm), and pixels assume 72
            // per inch (2 in = 144 px, 36 px = 0.5 in).
            Assert.Equal(25.40m, fn.ConvertInToCm(10));
            Assert.Equal(2m, fn.ConvertCmToIn(5.08m));
            Assert.Equal(144m, fn.ConvertInToPixel(2));
            Assert.Equal(0.5m, fn.ConvertPixelToIn(36));
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // German culture uses a decimal comma, so results must not depend on
                // culture-sensitive parsing; the finally block restores the culture for later
                // tests.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal(25.40m, fn.ConvertInToCm(10));
                Assert.Equal(2m, fn.ConvertCmToIn(5.08m));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void IsNumbericAcceptsUnsignedDecimalsOnly()
        {
            Assert.True(fn.isNumberic("12"));
            Assert.True(fn.isNumberic("3.5"));
            // A sign, a trailing decimal point and null are all rejected.
            foreach (string text in new[] { "-1", "1.", null })
                Assert.False(fn.isNumberic(text));
        }

        [Fact]
        public void CheckSumLrcAddsBytesModulo256()
        {
            // Each row holds the two hex digits of one byte: 0x3A + 0x08 = 0x42, returned as the
            // characters 4 and 2.
            Assert.Equal(new char[,] { { '4', '2' } }, fn.CheckSumLRC(new char[,] { { '3', 'A' }, { '0', '8' } }));
            // A row of three characters is expected to leave the result as null characters.
            Assert.Equal(new char[,] { { '\0', '\0' } }, fn.CheckSumLRC(new char[,] { { '1', '2', '3' } }));
            Assert.Throws<FormatException>(() => fn.CheckSumLRC(new char[,] { { 'G', '0' } }));
        }
    }
}
