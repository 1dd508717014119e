/*
 * Holds one decoded record for log version TRV_VER, where every channel carries VAL_COUNT samples.
 * Analog groups 0 and 1 return all samples scaled by the channel's Div. Digital groups 2 and 3
 * return an On or Off value per sample, read from CR_COUNT shared byte rows. Array sizes come from
 * GlobalData.DataArr when the record is built.
 */
using System;

namespace Data2Graph_Converter
{
    public class TrvRecordData : CommonRecordData
    {

        /// <summary>
        /// Number of samples stored per channel and returned by each getter call.
        /// </summary>
        public const int VAL_COUNT = 6;
        /// <summary>
        /// Number of byte rows shared by all channels of one digital group.
        /// </summary>
        public const int CR_COUNT = 3;

        public short[,]     ain;
        public UInt16[,]    aout;
        public byte[,]      din;
        public byte[,]      dout;

        public TrvRecordData() {
            // Analog tables get one row per channel in the active table; digital tables have a
            // fixed CR_COUNT rows.
            this.ain    = new short [GlobalData.DataArr[0].Length, VAL_COUNT];
            this.aout   = new UInt16[GlobalData.DataArr[1].Length, VAL_COUNT];
            this.din    = new byte  [CR_COUNT, VAL_COUNT];
            this.dout   = new byte  [CR_COUNT, VAL_COUNT];
        }

        public override object this[int index1, int index2]
        {
            get
            {
                switch (index1) 
                {
                    case 0:
                    case 1:
                        // dynamic lets one code path index either the short or the UInt16 table,
                        // with the element type resolved at run time.
                        dynamic tab = (index1 == 0) ? ain : aout;
                        // The bound is the row count of the table being read.
                        if (index2 < tab.GetLength(0)) {
                            double[] val = new double[VAL_COUNT];
                            for (int j = 0; j < val.Length; ++j)
                            {
                                // Every sample of the row is scaled by the same channel divisor.
                                val[j] = (tab[index2, j]) / (double)((Defines.AnalogData)GlobalData.DataArr[index1][index2]).Div;
                            }
                            return val;
                        }
                        throw new IndexOutOfRangeException();

                    case 2:
                    case 3:
                        if (index2 < GlobalData.DataArr[index1].Length)
                        {
                            byte[,] digTab = (index1 == 2) ? din : dout;
                            double[] val = new double[VAL_COUNT];
                            // Channels share the digital rows cyclically: with CR_COUNT 3, index2
                            // 4 reads row 1, as do 1 and 7. Each channel is then told apart by its
                            // bit position Pos.
                            int row_idx = index2 % CR_COUNT;
                            for (int j = 0; j < val.Length; ++j)
                            {
                                // With Invert false a set bit yields On and a clear bit Off;
                                // Invert true swaps them. This is applied to each sample byte.
                                val[j] = (0 == (digTab[row_idx, j] & (1 << ((Defines.DigitalData)GlobalData.DataArr[index1][index2]).Pos)))
                                        == ((Defines.DigitalData)GlobalData.DataArr[index1][index2]).Invert
                                        ? ((Defines.DigitalData)GlobalData.DataArr[index1][index2]).On
                                        : ((Defines.DigitalData)GlobalData.DataArr[index1][index2]).Off;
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
