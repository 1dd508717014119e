using System;

namespace Data2Graph_Converter
{
    /// <summary>
    /// Base of the record layouts of every log version. DataWorker sets the timestamp and the
    /// record CRC, and each layout decodes its channels through the indexer.
    /// </summary>
    public abstract class CommonRecordData
    {
        public DateTime timeStamp;
        public uint recCrc;

        /// <summary>
        /// index1 picks the group of GlobalData.DataArr and index2 the channel in it. A channel
        /// gives a double, a digital On or Off level, or a double[] of samples.
        /// </summary>
        public abstract object this[int index1, int index2] { get; }
    }
}
