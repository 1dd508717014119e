using System;
using System.IO;
using Xunit;

// GlobalData and the Defines table cache are shared static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Data2Graph_Converter.Tests
{
    /// <summary>
    /// Builds small log files in code and loads them in the program's order.
    /// </summary>
    static class LogFile
    {
        /// <summary>
        /// A record written field by field; the timestamp comes first, as in every layout.
        /// </summary>
        public static byte[] Record(int seconds, Action<BinaryWriter> fields)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(seconds);
            fields(w);
            w.Write(0u); // record CRC
            return ms.ToArray();
        }

        /// <summary>
        /// The header of the version (18 bytes for 2, 3 and 4, 14 for 100, 101 and 111) and the
        /// records.
        /// </summary>
        public static byte[] Build(int version, short savePeriod, params byte[][] records)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            int recordSize = records[0].Length;
            w.Write(version);
            if (version < 100)
            {
                w.Write(recordSize * records.Length);
                w.Write(recordSize);
                w.Write(savePeriod);
            }
            else
            {
                w.Write((short)recordSize);
                w.Write(recordSize * records.Length);
            }
            w.Write(CheckerCRC.checkCRC(ms.ToArray(), (int)ms.Length));
            foreach (byte[] record in records)
            {
                w.Write(record);
            }
            return ms.ToArray();
        }

        public static string Write(byte[] content)
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, content);
            return path;
        }

        /// <summary>
        /// ResetDataArr, ReadFile, getHeader, getRecordsData, prepareRecordsData.
        /// </summary>
        public static GlobalData Load(byte[] content)
        {
            string path = Write(content);
            try
            {
                GlobalData globalData = GlobalData.getInstance();
                DataWorker dataWorker = new DataWorker();
                Defines.ResetDataArr();
                Assert.True(new FileWorker().ReadFile(path));
                Assert.True(dataWorker.getHeader(globalData.FileContent));
                dataWorker.prepareRecordsData(dataWorker.getRecordsData(globalData.FileContent));
                return globalData;
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// A version 2 record: 15 analog outputs of six bytes, 21 analog inputs, din and six dout
        /// words.
        /// </summary>
        public static byte[] C5Record(int seconds, short supplyTemp, int din, int doutEven, int doutOdd)
        {
            return Record(seconds, w =>
            {
                for (int ch = 0; ch < 15; ch++)
                    for (int j = 0; j < 6; j++)
                        w.Write((byte)(ch * 10 + j));
                w.Write(supplyTemp);
                for (int ch = 1; ch < 21; ch++)
                    w.Write((short)0);
                w.Write(din);
                for (int j = 0; j < 6; j++)
                    w.Write(j % 2 == 0 ? doutEven : doutOdd);
            });
        }

        public static void DeleteSettings(int version)
        {
            File.Delete(Defines.CONFIG_FILE_PATCH + Defines.FILE_NAMES[version]);
        }
    }
}
