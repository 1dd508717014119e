/*
 * Pins the byte-to-number helpers, the two time readers and the CRC routine by their results on
 * small hand-built buffers, including the lengths each one rejects.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Data2Graph_Converter.Tests
{
    public class ConverterTests
    {
        [Fact]
        public void ConverterClass_ReadsUnsignedLittleEndian()
        {
            ConverterClass converter = new ConverterClass();

            // Four 0xFF bytes give 4294967295 rather than -1, so the list is read unsigned; a
            // single byte 0x10 gives 16, so shorter lists are accepted.
            Assert.Equal(4294967295L, converter.ConvertListToInt(new List<byte> { 0xFF, 0xFF, 0xFF, 0xFF }));
            Assert.Equal(16L, converter.ConvertListToInt(new List<byte> { 0x10 }));
            Assert.Throws<IndexOutOfRangeException>(() => converter.ConvertListToInt(new List<byte> { 1, 2, 3, 4, 5 }));
            // Only the first four bytes count here: the trailing 0x7F leaves the result at
            // 4294967295, while three bytes throw instead.
            Assert.Equal(4294967295L, converter.ConvertArrayToInt(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0x7F }));
            Assert.Throws<ArgumentException>(() => converter.ConvertArrayToInt(new byte[] { 1, 2, 3 }));
            // 0x80 + 0x51 * 256 + 0x01 * 65536 is 86400 seconds, one day after the Unix epoch.
            Assert.Equal(new DateTime(1970, 1, 2), converter.ConvertTime(new byte[] { 0x80, 0x51, 0x01, 0x00 }));
        }

        [Fact]
        public void BytesToTimeConverter_ReadsSignedSecondsAtOffset()
        {
            // 86400 at offset 2, and -86400 at offset 0.
            Assert.Equal(new DateTime(1970, 1, 2), BytesToTimeConverter.ConvertTime(new byte[] { 9, 9, 0x80, 0x51, 0x01, 0x00 }, 2));
            Assert.Equal(new DateTime(1969, 12, 31), BytesToTimeConverter.ConvertTime(new byte[] { 0x80, 0xAE, 0xFE, 0xFF }));
        }

        [Fact]
        public void CheckerCRC_CoversOnlyNumberBytes()
        {
            // Starting at zero, one byte 0x01 gives entry 1 of the reflected CRC-32 table.
            Assert.Equal(0x77073096u, CheckerCRC.checkCRC(new byte[] { 0x01, 0xFF }, 1));
            // A count of zero takes in no byte at all; in the line above, the 0xFF lies past the
            // count and does not change the result.
            Assert.Equal(0u, CheckerCRC.checkCRC(new byte[] { 0x01 }, 0));
        }
    }
}
