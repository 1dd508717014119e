/*
 * Parses a binary log buffer into per-record objects held by the GlobalData singleton. getHeader
 * reads the version and sizes into GlobalData. getRecordsData copies the record block that follows
 * the header. prepareRecordsData picks a channel table and record class by version and decodes
 * each record field by field at a running byte offset. The calls must run in that order, because
 * each later step reads LogVersion, PacketSize and RecordSize set by getHeader.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace Data2Graph_Converter
{
    class DataWorker
    {
        /// <summary>
        /// Every header value and decoded record is written to this shared instance; this class
        /// keeps no parse state of its own.
        /// </summary>
        private GlobalData globalData = GlobalData.getInstance();

        public DataWorker()
        {
        }

        /// <summary>
        /// Versions 2, 3 and TRV_VER use version(4), packet size(4), record size(4) and save
        /// period(2), putting the CRC at byte 14. Versions 100, 101 and C8_LOG_VER use version(4),
        /// record size(2) and packet size(4), putting the CRC at byte 10; record and packet size
        /// swap order. An unknown version shows a message and returns false, with LogVersion
        /// already stored.
        /// </summary>
        public bool getHeader(byte[] buff)
        {
            int currIdx = 0;
            globalData.LogVersion = System.BitConverter.ToInt32(buff, currIdx);
            currIdx += 4;
            switch (globalData.LogVersion)
            {
                case 2:
                case 3:
                case Defines.TRV_VER:
                    globalData.PacketSize = System.BitConverter.ToInt32(buff, currIdx);
                    currIdx += 4;

                    globalData.RecordSize = System.BitConverter.ToInt32(buff, currIdx);
                    currIdx += 4;

                    globalData.setSavePeriod(System.BitConverter.ToInt16(buff, currIdx));
                    currIdx += 2;
                    break;

                case 100:
                case 101:
                case Defines.C8_LOG_VER:
                    globalData.RecordSize = System.BitConverter.ToInt16(buff, currIdx);
                    currIdx += 2;
                    globalData.PacketSize = System.BitConverter.ToInt32(buff, currIdx);
                    currIdx += 4;
                    break;
                default:
                    MessageBox.Show("Unknown log version: " + globalData.LogVersion.ToString());
                    return false;
            }

            // currIdx now sits right after the size fields, at 14 or 10, where the 32-bit header
            // CRC is stored.
            globalData.setReadHeaderCrc(System.BitConverter.ToUInt32(buff, currIdx));

            // currIdx here equals the header length before the CRC field.
            CheckerCRC.checkCRC(buff, currIdx);

            return true;
        }

        /// <summary>
        /// The record block starts after the header and its 4-byte CRC: 10 + 4 = 14 for versions
        /// 100, 101 and C8, and 14 + 4 = 18 otherwise. Exactly PacketSize bytes are copied.
        /// </summary>
        public List<byte> getRecordsData(byte[] buff)
        {

            byte[] temp = new byte[globalData.PacketSize];

            // Array.Copy throws ArgumentException when buff is too short for the offset plus
            // PacketSize. The method then shows a message and returns null, so callers must check
            // for null.
            try
            {
                if (globalData.LogVersion == 100 || globalData.LogVersion == 101 || globalData.LogVersion == Defines.C8_LOG_VER)
                {
                    System.Array.Copy(buff, 14, temp, 0, temp.Length);
                }
                else
                {
                    System.Array.Copy(buff, 18, temp, 0, temp.Length);
                }
            }
            catch (System.ArgumentException ex1)
            {
                MessageBox.Show(Defines.STRG_MESSAGE_3 + "\n " + ex1, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            return new List<byte>(temp);
        }

        /// <summary>
        /// Each branch assigns GlobalData.DataArr before building records, because the record
        /// constructors and getters read it. Versions 2 and 3 derive the record count as buff.Count
        /// / RecordSize, and integer division drops a trailing partial record: 1000 bytes at 96 per
        /// record gives 10 records. The other branches use getRecordsCount instead.
        /// </summary>
        public void prepareRecordsData(List<byte> buff)
        {
            int j = 0, i = 0, count2 = 0, count3 = 0;

            byte[] temp;
            byte[,] tempArr;

            short[] arr16s;
            short[] out16s;
            short step16 = 0;
            List<byte> nextBlock = new List<byte>();

            int offset = 0;
            if (globalData.LogVersion == 2)
            {
                // Set before the loop because CRecordData's getter scales by this table.
                GlobalData.DataArr = Defines.C5_DataArr;

                for (int k = 0; k < (buff.Count / globalData.RecordSize); k++)
                { // loop per each record

                    CRecordData record = new CRecordData();

                    // Every record starts with a 4-byte timestamp.
                    record.timeStamp = BytesToTimeConverter.ConvertTime(buff.GetRange(offset, 4).ToArray());
                    offset = offset + 4;
                    i = 0;
                    // Analog outputs are stored channel by channel with 6 bytes each, so sample
                    // iii of channel ii sits at ii * 6 + iii.
                    temp = buff.GetRange(offset, 6 * Defines.C5_DataArr[1].Length).ToArray();
                    tempArr = new byte[Defines.C5_DataArr[1].Length, 6];

                    for (int ii = 0; ii < Defines.C5_DataArr[1].Length; ii++)
                    {
                        for (int iii = 0; iii < 6; iii++)
                        {
                            tempArr[ii, iii] = temp[iii + (ii * 6)];
                        }
                    }

                    offset = offset + 6 * Defines.C5_DataArr[1].Length;

                    record.aout = tempArr;

                    i = 0;

                    // One 16-bit raw value per analog input channel follows the output block.
                    arr16s = new short[Defines.C5_DataArr[0].Length];
                    for (int m = 0; m < Defines.C5_DataArr[0].Length; m++)
                    {
                        temp = buff.GetRange(offset, 2).ToArray();
                        arr16s[i] = System.BitConverter.ToInt16(temp, 0);
                        i++;
                        offset = offset + 2;
                    }

                    record.ain = arr16s;

                    i = 0;

                    temp = buff.GetRange(offset, 4).ToArray(); // digit in
                    record.din = System.BitConverter.ToInt32( temp,0);

                    offset = offset + 4;

                    i = 0;
                    int[] data = new int[Defines.DIGIT_OUT_VALUES];
                    // Reads 24 bytes as six consecutive 32-bit words into data.
                    for (int m = 0; m < 24; m += 4)
                    { // digit out
                        temp = buff.GetRange(offset + m, 4).ToArray();
                        data[i] = System.BitConverter.ToInt32(temp, 0);
                        i++;
                    }
                    offset += 24;

                    record.dout = data;
                    i = 0;

                    // The check window is the RecordSize - CRC_COUNT bytes that end at the current
                    // offset, which is the whole record before its CRC. With RecordSize 100 and
                    // CRC_COUNT 4 this is the 96 bytes starting 96 before offset.
                    temp = buff.GetRange(offset - (globalData.RecordSize - Defines.CRC_COUNT), globalData.RecordSize - Defines.CRC_COUNT).ToArray(); // control summ (CRC) check
                    CheckerCRC.checkCRC(temp, temp.Length);

                    // The stored CRC follows the data. Advancing past it puts offset at the start
                    // of the next record.
                    temp = buff.GetRange(offset, Defines.CRC_COUNT).ToArray();
                    offset = offset + Defines.CRC_COUNT;
                    record.recCrc = System.BitConverter.ToUInt32(temp,0);

                    // Records are stored by their position k in the buffer.
                    globalData.setAllRecords(k, record);
                }
            }
            else if (globalData.LogVersion == 3)
            {
                GlobalData.DataArr = Defines.CAREL_DataArr;
                for (int k = 0; k < (buff.Count / globalData.RecordSize); k++)
                { // loop per each record
                    CarelRecordData record = new CarelRecordData();

                    record.timeStamp = BytesToTimeConverter.ConvertTime(buff.GetRange(offset, 4).ToArray());
                    offset = offset + 4;
                    i = 0; j = 0;
                    count2 = 0; count3 = 0;
                    out16s = new short[Defines.CAREL_AIN_VALUES];

                    // The block holds CAREL_AIN_COUNT channels of CAREL_AIN_VALUES 16-bit values
                    // each, two bytes per value.
                    nextBlock = buff.GetRange(offset, Defines.CAREL_AIN_COUNT * Defines.CAREL_AIN_VALUES * 2);
                    short[,] arr16sC5 = new short[Defines.CAREL_AIN_COUNT, Defines.CAREL_AIN_VALUES];

                    // The loop walks the bytes but decodes only on even i, reading a short at
                    // count2. Once CAREL_AIN_VALUES shorts are collected they become row j and
                    // count3 restarts. With 3 values per row, bytes 0 to 5 form row 0 and bytes 6
                    // to 11 form row 1.
                    for (i = 0; i < nextBlock.Count; i++)
                    { // lower 16 bits
                        if ((i % 2) == 0)
                        {
                            step16 = System.BitConverter.ToInt16(nextBlock.GetRange(count2, 2).ToArray(), 0);
                            count2 += 2;
                            out16s[count3] = step16;
                            count3++;
                        }

                        if (count3 == Defines.CAREL_AIN_VALUES)
                        {
                            count3 = 0;
                            for (int ii = 0; ii < Defines.CAREL_AIN_VALUES; ii++)
                            {
                                arr16sC5[j, ii] = out16s[ii];
                            }
                            j++;
                        }
                    }

                    record.aIn5s = arr16sC5;

                    offset += Defines.CAREL_AIN_COUNT * Defines.CAREL_AIN_VALUES * 2;

                    arr16sC5 = null;

                    i = 0; j = 0;
                    count2 = 0; count3 = 0;

                    byte[,] countIn = new byte[Defines.CAREL_AINC_COUNT, Defines.CAREL_AINC_VALUES];
                    nextBlock = buff.GetRange(offset, Defines.CAREL_AINC_COUNT * Defines.CAREL_AINC_VALUES);
                    // Fills the byte block row by row. j is the column, and when it reaches
                    // CAREL_AINC_VALUES it wraps to 0 and count3 moves to the next row.
                    for (i = 0; i < nextBlock.Count; i++)
                    {
                        if (j < Defines.CAREL_AINC_VALUES)
                        {
                            countIn[count3, j] = nextBlock[i];
                            j++;
                        }
                        else
                        {
                            j = 0;
                            count3++;
                            countIn[count3, j] = nextBlock[i];
                            j++;
                        }
                    }

                    record.aInC5s = countIn;

                    offset += Defines.CAREL_AINC_COUNT * Defines.CAREL_AINC_VALUES;

                    countIn = null;

                    i = 0;

                    // One 16-bit value per channel for the last analog sub-range.
                    short[] arr16sC30 = new short[Defines.CAREL_AINSH30_COUNT];
                    for (int m = 0; m < Defines.CAREL_AINSH30_COUNT; m++)
                    { // 12 ins
                        temp = buff.GetRange(offset, 2).ToArray();
                        arr16sC30[i] = System.BitConverter.ToInt16(temp, 0);
                        i++;
                        offset = offset + 2;
                    }

                    record.aIn30s = arr16sC30;

                    i = 0;

                    temp = buff.GetRange(offset, 4).ToArray(); // digit in
                    record.digitIn = System.BitConverter.ToInt32(temp, 0);

                    // The CRC window and the record CRC are taken from the offset after the digital
                    // input.
                    offset = offset + 4;
                    i = 0;

                    // The same window rule as version 2 applies. It ends after the digital input,
                    // so the record's bytes before its CRC are checked.
                    temp = buff.GetRange(offset - (globalData.RecordSize - Defines.CRC_COUNT), globalData.RecordSize - Defines.CRC_COUNT).ToArray(); // control summ (CRC) check
                    CheckerCRC.checkCRC(temp, temp.Length);
                    temp = buff.GetRange(offset, Defines.CRC_COUNT).ToArray();
                    offset = offset + Defines.CRC_COUNT;
                    record.recCrc = System.BitConverter.ToUInt32(temp, 0);

                    globalData.setAllRecords(k, record);
                }
            }
            else if (globalData.LogVersion == Defines.TRV_VER)
            {
                // Converted to an array so the BitConverter offset overloads can read straight
                // from it.
                offset = 0;
                GlobalData.DataArr = Defines.TRV_DataArr;
                byte[] array = buff.ToArray();
                // The record count comes from GlobalData, not from the buffer length.
                for (int k = 0; k < globalData.getRecordsCount(); k++)
                {
                    TrvRecordData record = new TrvRecordData();

                    record.timeStamp = BytesToTimeConverter.ConvertTime(array, offset);
                    offset += 4;

                    // Analog outputs come before analog inputs in this layout. Each channel
                    // carries VAL_COUNT 16-bit values.
                    for (int j1 = 0; j1 < GlobalData.DataArr[1].Length; j1++)
                    {
                        for (i = 0; i < TrvRecordData.VAL_COUNT; ++i)
                        {
                            record.aout[j1, i] = System.BitConverter.ToUInt16(array, offset);
                            offset += 2;
                        }
                    }

                    for (int j2 = 0; j2 < GlobalData.DataArr[0].Length; j2++)
                    {
                        for (i = 0; i < TrvRecordData.VAL_COUNT; ++i)
                        {
                            record.ain[j2, i] = System.BitConverter.ToInt16(array, offset);
                            offset += 2;
                        }
                    }

                    // Digital in and then digital out follow, each CR_COUNT rows of VAL_COUNT
                    // single bytes.
                    for (int j3 = 0; j3 < TrvRecordData.CR_COUNT; j3++)
                    {
                        for (i = 0; i < TrvRecordData.VAL_COUNT; ++i)
                        {
                            record.din[j3, i] = array[offset];
                            ++offset;
                        }
                    }

                    for (int j4 = 0; j4 < TrvRecordData.CR_COUNT; j4++)
                    {
                        for (i = 0; i < TrvRecordData.VAL_COUNT; ++i)
                        {
                            record.dout[j4, i] = array[offset];
                            ++offset;
                        }
                    }

                    // A 4-byte stored CRC ends each record, leaving offset at the next record's
                    // timestamp.
                    record.recCrc = System.BitConverter.ToUInt32(array, offset);
                    offset += 4;

                    globalData.setAllRecords(k, record);
                }
            }
            else
            {
                offset = 0;
                // Versions 100, 101 and C8_LOG_VER each get their own channel table; any other
                // version leaves DataArr null and decodes nothing.
                if (globalData.LogVersion == 100) GlobalData.DataArr = Defines.C6_100_DataArr;
                else if(globalData.LogVersion == 101) GlobalData.DataArr = Defines.C6_101_DataArr;
                else if(globalData.LogVersion == Defines.C8_LOG_VER) GlobalData.DataArr = Defines.C8_DataArr;
                else GlobalData.DataArr = null;

                if(GlobalData.DataArr != null){
                    byte[] array = buff.ToArray();
                    for (int k = 0; k < globalData.getRecordsCount(); k++)
                    {
                        // The constructor sizes ain and aout from the DataArr just set, so the
                        // loops below follow the channel table.
                        RecordData record = new RecordData();

                        record.timeStamp = BytesToTimeConverter.ConvertTime(array, offset);
                        offset += 4;

                        for (int j1 = 0; j1 < record.ain.Length; ++j1)
                        {
                            record.ain[j1] = System.BitConverter.ToInt16(array, offset);
                            offset += 2;
                        }

                        for (int j2 = 0; j2 < record.aout.Length; ++j2)
                        {
                            record.aout[j2] = System.BitConverter.ToUInt16(array, offset);
                            offset += 2;
                        }

                        // Digital in and digital out are one 16-bit bit field each, followed by
                        // the record CRC.
                        record.din = System.BitConverter.ToUInt16(array, offset);
                        offset += 2;

                        record.dout = System.BitConverter.ToUInt16(array, offset);
                        offset += 2;

                        record.recCrc = System.BitConverter.ToUInt32(array, offset);
                        offset += 4;

                        globalData.setAllRecords(k, record);
                    }
                }

            }
            

        }
    }
}
