/*
 * Holds one decoded record for log version 2 and turns its raw values into display values when
 * read. The getter's first index picks a channel group: 0 is analog in, 1 analog out, 2 digital in
 * and 3 digital out. The second index picks a channel, whose divisor or bit settings come from the
 * entry at the same position in GlobalData.DataArr. DataWorker points DataArr at C5_DataArr before
 * it fills these records.
 */
using System;

namespace Data2Graph_Converter
{
    public class CRecordData : CommonRecordData
    {

        /// <summary>
        /// One raw 16-bit value per analog input channel, in channel order.
        /// </summary>
        public short[] ain;
        /// <summary>
        /// One row per analog output channel, six byte samples per row; the getter returns all six
        /// samples, scaled.
        /// </summary>
        public byte[,] aout;
        /// <summary>
        /// Bit field for every digital input channel; each channel reads the single bit at its
        /// table entry's Pos.
        /// </summary>
        public int din;
        /// <summary>
        /// One 32-bit word per sample; every digital output channel tests its own bit in each word.
        /// </summary>
        public int[] dout;

        public override object this[int index1, int index2]
        {
            get
            {
                switch (index1)
                {
                    case 0:
                        if (index2 >= ain.Length)
                        {
                            throw new IndexOutOfRangeException();
                        }

                        // The double cast keeps the division from being integer division, so raw
                        // 235 with Div 10 gives 23.5 rather than 23.
                        return (ain[index2]) / (double)((Defines.AnalogData)GlobalData.DataArr[0][index2]).Div;
                    case 1:
                        // The bound comes from C5_DataArr[1], the same table the parser uses to
                        // size aout's rows.
                        if (index2 < Defines.C5_DataArr[1].Length)
                        {
                            double[] val = new double[6];
                            for (int j = 0; j < 6; ++j)
                            {
                                val[j] = (aout[index2, j]) / (double)((Defines.AnalogData)GlobalData.DataArr[1][index2]).Div;
                            }
                            return val;
                        }
                        throw new IndexOutOfRangeException();
                    case 2:
                        if (index2 >= GlobalData.DataArr[2].Length)
                            throw new IndexOutOfRangeException();

                        // The left side is true when the bit is clear, and it is compared with
                        // Invert. With Invert false, din 8 and Pos 3 (bit set) gives false ==
                        // false, so On is returned; a clear bit gives Off. Invert true swaps the
                        // two.
                        return (0 == (din & (1 << ((Defines.DigitalData)GlobalData.DataArr[2][index2]).Pos)))
                                == ((Defines.DigitalData)GlobalData.DataArr[2][index2]).Invert
                                ? ((Defines.DigitalData)GlobalData.DataArr[2][index2]).On
                                : ((Defines.DigitalData)GlobalData.DataArr[2][index2]).Off;
                    case 3:
                        if (index2 < GlobalData.DataArr[3].Length)
                        {

                            double[] val = new double[Defines.DIGIT_OUT_VALUES];
                            for (int j = 0; j < Defines.DIGIT_OUT_VALUES; ++j)
                            {
                                // Same bit rule as digital in, applied to each sample word, so the
                                // result holds one On or Off value per word.
                                val[j] = (0 == (dout[j] & (1 << ((Defines.DigitalData)GlobalData.DataArr[3][index2]).Pos)))
                                        == ((Defines.DigitalData)GlobalData.DataArr[3][index2]).Invert
                                        ? ((Defines.DigitalData)GlobalData.DataArr[3][index2]).On
                                        : ((Defines.DigitalData)GlobalData.DataArr[3][index2]).Off;
                            }

                            return val;
                        }
                        throw new IndexOutOfRangeException();
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }
    }
}
