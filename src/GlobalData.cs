namespace Data2Graph_Converter
{
    /// <summary>
    /// State of the loaded log, shared by DataWorker, FileWorker and the record classes through
    /// the one instance that getInstance returns.
    /// </summary>
    class GlobalData
    {
        private static GlobalData instance;

        /// <summary>
        /// The tables of the loaded log version, set by DataWorker.prepareRecordsData before any
        /// record is built.
        /// </summary>
        public static Defines.CommonData[][] DataArr;

        public int LogVersion { get; set; }
        public int PacketSize { get; set; }
        public int RecordSize { get; set; }
        public byte[] FileContent { get; set; }

        private short savePeriod;
        private uint readHeaderCrc;
        private CommonRecordData[] allRecords = new CommonRecordData[0];

        private GlobalData()
        {
        }

        public static GlobalData getInstance()
        {
            if (instance == null)
            {
                instance = new GlobalData();
            }
            return instance;
        }

        public void setSavePeriod(short period)
        {
            savePeriod = period;
        }

        public short getSavePeriod()
        {
            return savePeriod;
        }

        public void setReadHeaderCrc(uint crc)
        {
            readHeaderCrc = crc;
        }

        /// <summary>
        /// Stores record index of the file being loaded. Record 0 starts a new file, so the
        /// records of the file loaded before are dropped.
        /// </summary>
        public void setAllRecords(int index, CommonRecordData record)
        {
            if (index == 0)
            {
                allRecords = new CommonRecordData[getRecordsCount()];
            }
            allRecords[index] = record;
        }

        public CommonRecordData getRecord(int index)
        {
            return allRecords[index];
        }

        /// <summary>
        /// Number of whole records in the packet, e.g. a 336-byte packet of 168-byte records
        /// holds 2.
        /// </summary>
        public int getRecordsCount()
        {
            return PacketSize / RecordSize;
        }
    }
}
