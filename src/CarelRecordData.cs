/*
 * Holds one decoded record for log version 3, where analog group 0 is one flat index space spread
 * over three arrays. The first CAREL_AIN_COUNT channels read rows of aIn5s, the next
 * CAREL_AINC_COUNT read rows of aInC5s, and the next CAREL_AINSH30_COUNT read single values of
 * aIn30s. Group 2 tests bits of digitIn. Groups 1 and 3 have no data and throw.
 */
using System;

namespace Data2Graph_Converter
{
    public class CarelRecordData : CommonRecordData
    {

        /// <summary>
        /// One row per channel with CAREL_AIN_VALUES 16-bit samples each.
        /// </summary>
        public short[,] aIn5s;
        /// <summary>
        /// One row per channel with CAREL_AINC_VALUES byte samples each.
        /// </summary>
        public byte[,] aInC5s;
        /// <summary>
        /// One 16-bit value per channel for the last analog sub-range.
        /// </summary>
        public short[]  aIn30s;

        public int digitIn;

        public override object this[int index1, int index2]
        {
            get
            {
                // Keeps the unrebased index, because index2 is shifted into each sub-array while
                // the divisor must still come from this position in DataArr[0]. For example,
                // index2 = CAREL_AIN_COUNT + 1 reads row 1 of aInC5s but uses the Div of
                // DataArr[0][CAREL_AIN_COUNT + 1].
                int idxAin = index2;
                switch (index1)
                {
                    case 0:
                        if (index2 < Defines.CAREL_AIN_COUNT)
                        {
                            double[] val = new double[Defines.CAREL_AIN_VALUES];
                            for (int j = 0; j < Defines.CAREL_AIN_VALUES; ++j)
                            {
                                val[j] = (aIn5s[index2, j]) / (double)((Defines.AnalogData)GlobalData.DataArr[0][idxAin]).Div;
                            }
                            return val;
                        }
                        // Rebases the index past the first sub-range so that it addresses rows of
                        // aInC5s.
                        index2 -= Defines.CAREL_AIN_COUNT;
                        if (index2 < Defines.CAREL_AINC_COUNT)
                        {
                            double[] val = new double[Defines.CAREL_AINC_VALUES];
                            for (int j = 0; j < Defines.CAREL_AINC_VALUES; ++j)
                            {
                                val[j] = (aInC5s[index2, j]) / (double)((Defines.AnalogData)GlobalData.DataArr[0][idxAin]).Div;
                            }
                            return val;
                        }
                        // Rebases again, this time into aIn30s.
                        index2 -= Defines.CAREL_AINC_COUNT;
                        if (index2 < Defines.CAREL_AINSH30_COUNT) {
                            return (aIn30s[index2]) / (double)((Defines.AnalogData)GlobalData.DataArr[0][idxAin]).Div;
                        }

                        // The index lies beyond all three analog sub-ranges.
                        throw new IndexOutOfRangeException();

                    case 2:
                        if (index2 >= GlobalData.DataArr[2].Length)
                            throw new IndexOutOfRangeException();

                        // With Invert false a set bit gives On and a clear bit gives Off; Invert
                        // true swaps them.
                        return (0 == (digitIn & (1 << ((Defines.DigitalData)GlobalData.DataArr[2][index2]).Pos)))
                                == ((Defines.DigitalData)GlobalData.DataArr[2][index2]).Invert
                                ? ((Defines.DigitalData)GlobalData.DataArr[2][index2]).On
                                : ((Defines.DigitalData)GlobalData.DataArr[2][index2]).Off;
                    // Groups 1 and 3 land here because this layout stores no outputs.
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }

    }
}
