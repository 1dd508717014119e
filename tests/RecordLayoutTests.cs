/*
 * Builds a two-record log for each record layout (versions 2, 3, 4 and 100), loads it the way
 * openLogFile does and reads values back through the record indexer. Each test checks the record
 * class picked for the version, the timestamps, the scaling of analog values, the order of
 * channels in the groups and how bits of the digital words turn into On levels.
 */
using System;
using Xunit;

namespace Data2Graph_Converter.Tests
{
    /// <summary>
    /// One log file per record layout, read through the records' indexers.
    /// </summary>
    public class RecordLayoutTests
    {
        /// <summary>
        /// 86400 seconds after the epoch, the first timestamp each test writes.
        /// </summary>
        private static readonly DateTime Day2 = new DateTime(1970, 1, 2);

        [Fact]
        public void Version2_DecodesCRecordData()
        {
            // din bit 1 is Fire system (On 11); dout bit 7 is Air dampers (On 30).
            GlobalData g = LogFile.Load(LogFile.Build(2, 600,
                LogFile.C5Record(86400, 235, 1 << 1, 1 << 7, 0),
                LogFile.C5Record(87000, -15, 0, 0, 1 << 7)));

            // The header gives a packet of twice the record size, so getRecordsCount finds two
            // records.
            Assert.Equal(2, g.getRecordsCount());
            CommonRecordData r0 = g.getRecord(0), r1 = g.getRecord(1);
            Assert.IsType<CRecordData>(r0);
            Assert.Equal(Day2, r0.timeStamp);
            Assert.Equal(Day2.AddSeconds(600), r1.timeStamp);
            // 235 becomes 23.5 and -15 becomes -1.5, so the supply temperature is read signed and
            // divided by 10.
            Assert.Equal(23.5, r0[0, 0]);
            Assert.Equal(-1.5, r1[0, 0]);
            // Channel 5 of the analog outputs returns its six bytes, 50 to 55, unscaled, as six
            // samples.
            Assert.Equal(new double[] { 50, 51, 52, 53, 54, 55 }, (double[])r0[1, 5]);
            // A set din bit gives the channel's On level as a byte, and a clear bit gives 0.
            Assert.Equal((byte)11, r0[2, 1]);
            Assert.Equal((byte)0, r1[2, 1]);
            // Each of the six dout words is one sample, so bit 7 set in the even words gives 30 at
            // samples 0, 2 and 4.
            Assert.Equal(new double[] { 30, 0, 30, 0, 30, 0 }, (double[])r0[3, 7]);
            Assert.Equal(new double[] { 0, 30, 0, 30, 0, 30 }, (double[])r1[3, 7]);
        }

        /// <summary>
        /// Six inputs of six shorts, four counters of six bytes and twelve single shorts, then the
        /// 32-bit digital input word.
        /// </summary>
        private static byte[] CarelRecord(int seconds, int digitIn)
        {
            return LogFile.Record(seconds, w =>
            {
                for (int input = 0; input < 6; input++)
                    for (int j = 0; j < 6; j++)
                        w.Write((short)(input * 100 + j));
                for (int counter = 0; counter < 4; counter++)
                    for (int j = 0; j < 6; j++)
                        w.Write((byte)(counter * 10 + j));
                for (int input = 0; input < 12; input++)
                    w.Write((short)(input * 10 + 5));
                w.Write(digitIn);
            });
        }

        [Fact]
        public void Version3_DecodesCarelRecordData()
        {
            GlobalData g = LogFile.Load(LogFile.Build(3, 300, CarelRecord(86400, 1), CarelRecord(86700, 0)));

            Assert.Equal(2, g.getRecordsCount());
            CommonRecordData r0 = g.getRecord(0), r1 = g.getRecord(1);
            Assert.IsType<CarelRecordData>(r0);
            Assert.Equal(Day2, r0.timeStamp);
            Assert.Equal(Day2.AddSeconds(300), r1.timeStamp);
            // Input 1 (Div 10), row 1 of the byte block (Div 1), the last single value (Div 10).
            Assert.Equal(new double[] { 10, 10.1, 10.2, 10.3, 10.4, 10.5 }, (double[])r0[0, 1]);
            // Group 0 numbers the six inputs 0 to 5, the four byte rows 6 to 9 and the twelve
            // single values 10 to 21; row 1 holds the bytes 10 to 15.
            Assert.Equal(new double[] { 10, 11, 12, 13, 14, 15 }, (double[])r0[0, 7]);
            // The last single value is 11 * 10 + 5 = 115, which divided by 10 gives 11.5.
            Assert.Equal(11.5, r0[0, 21]);
            // Compr 1 Status Binary, Pos 0, On 23.
            Assert.Equal((byte)23, r0[2, 0]);
            Assert.Equal((byte)0, r1[2, 0]);
        }

        /// <summary>
        /// 15 channels of six unsigned shorts, 24 channels of six signed shorts, three alarm rows
        /// of six bytes and 18 trailing zero bytes.
        /// </summary>
        private static byte[] TrvRecord(int seconds, byte alarmRow1)
        {
            return LogFile.Record(seconds, w =>
            {
                for (int ch = 0; ch < 15; ch++)
                    for (int j = 0; j < 6; j++)
                        w.Write((ushort)(ch * 100 + j));
                for (int ch = 0; ch < 24; ch++)
                    for (int j = 0; j < 6; j++)
                        w.Write((short)(12345 + j));
                for (int row = 0; row < 3; row++)
                    for (int j = 0; j < 6; j++)
                        w.Write(row == 1 && j % 2 == 0 ? alarmRow1 : (byte)0);
                w.Write(new byte[18]);
            });
        }

        [Fact]
        public void Version4_DecodesTrvRecordData()
        {
            // Bit 1 of row 1 is CR2 high pressure alarm (index 4, On 5).
            GlobalData g = LogFile.Load(LogFile.Build(4, 600, TrvRecord(86400, 1 << 1), TrvRecord(87000, 0)));

            Assert.Equal(2, g.getRecordsCount());
            CommonRecordData r0 = g.getRecord(0), r1 = g.getRecord(1);
            Assert.IsType<TrvRecordData>(r0);
            Assert.Equal(Day2, r0.timeStamp);
            Assert.Equal(Day2.AddSeconds(600), r1.timeStamp);
            // Group 0 reads from the 24-channel block, where each channel holds 12345 to 12350,
            // divided by 100.
            Assert.Equal(new double[] { 123.45, 123.46, 123.47, 123.48, 123.49, 123.5 }, (double[])r0[0, 0]);
            // Group 1 reads the 15-channel block: channel 6 holds 600 to 605, divided by 10.
            Assert.Equal(new double[] { 60, 60.1, 60.2, 60.3, 60.4, 60.5 }, (double[])r0[1, 6]);
            Assert.Equal(new double[] { 5, 0, 5, 0, 5, 0 }, (double[])r0[2, 4]);
            // With the alarm row clear, every sample is 0.
            Assert.Equal(new double[6], (double[])r1[2, 4]);
        }

        /// <summary>
        /// 44 bytes of fields, the same size the version 100 log in Form1Tests uses.
        /// </summary>
        private static byte[] C6Record(int seconds, short supplyTemp, ushort din, ushort dout)
        {
            return LogFile.Record(seconds, w =>
            {
                w.Write(supplyTemp);
                w.Write(new byte[18]);
                w.Write(new byte[16]);
                w.Write((ushort)1234); // Output B6, Div 100
                w.Write((ushort)0);
                w.Write(din);
                w.Write(dout);
            });
        }

        [Fact]
        public void Version100_DecodesRecordData()
        {
            // Build writes no save period for version 100, and the two records are 60 s apart.
            GlobalData g = LogFile.Load(LogFile.Build(100, 0, C6Record(86400, 215, 0, 1 << 1), C6Record(86460, -7, 1, 0)));

            Assert.Equal(2, g.getRecordsCount());
            CommonRecordData r0 = g.getRecord(0), r1 = g.getRecord(1);
            Assert.IsType<RecordData>(r0);
            Assert.Equal(Day2, r0.timeStamp);
            Assert.Equal(Day2.AddSeconds(60), r1.timeStamp);
            Assert.Equal(21.5, r0[0, 0]);
            Assert.Equal(-0.7, r1[0, 0]);
            // 1234 in slot 8 of the outputs group comes back as 12.34.
            Assert.Equal(12.34, r0[1, 8]);
            // OVR is inverted: a clear bit is On (1).
            Assert.Equal((byte)1, r0[2, 0]);
            // din 1 sets the OVR bit, so the second record reads 0.
            Assert.Equal((byte)0, r1[2, 0]);
            // Heating, Pos 1, On 6.
            Assert.Equal((byte)6, r0[3, 1]);
            Assert.Equal((byte)0, r1[3, 1]);
        }
    }
}
