/*
 * Holds one decoded record for log versions 100, 101 and C8, with one raw value per analog channel
 * and one bit field per digital group. The getter scales analog values by the channel's Div and
 * maps digital bits to On or Off values, all from GlobalData.DataArr. Array sizes are also taken
 * from that table, so it must be set before a record is built.
 */
using System;


namespace Data2Graph_Converter
{
    public class RecordData : CommonRecordData
    {
        public Int16 []   ain;     /* analog input */
        public UInt16 [] aout;     /* analog output */
        public UInt16 din;        /* digital input */
        public UInt16 dout;       /* digital output */

        /// <summary>
        /// Sizes the analog arrays from the channel table's input and output groups.
        /// </summary>
        public RecordData()
        {
            this.ain = new short[GlobalData.DataArr[0].Length];
            this.aout = new UInt16[GlobalData.DataArr[1].Length];
        }

        public override object this[int index1, int index2]
        {
            get
            {
                switch (index1)
                {
                    case 0:
                        if (index2 >= ain.Length)
                            throw new IndexOutOfRangeException();

                        // The double cast avoids integer division; for example, raw 1234 with Div
                        // 100 gives 12.34.
                        return (ain[index2]) / (double)((Defines.AnalogData)GlobalData.DataArr[index1][index2]).Div;

                    case 1:
                        if (index2 >= aout.Length)
                            throw new IndexOutOfRangeException();

                        return (aout[index2]) / (double)((Defines.AnalogData)GlobalData.DataArr[index1][index2]).Div;

                    case 2:
                    case 3:
                        if (index2 < GlobalData.DataArr[index1].Length)
                        {
                            // index1 selects din or dout. With Invert false a set bit returns On
                            // and a clear bit returns Off; Invert true swaps them.
                            return (0 == (((index1 == 2 ? din : dout) & (1 << ((Defines.DigitalData)GlobalData.DataArr[index1][index2]).Pos)))
                                    == ((Defines.DigitalData)GlobalData.DataArr[index1][index2]).Invert
                                    ? ((Defines.DigitalData)GlobalData.DataArr[index1][index2]).On
                                    : ((Defines.DigitalData)GlobalData.DataArr[index1][index2]).Off);
                        }
                        throw new IndexOutOfRangeException();

                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }

    }
}
