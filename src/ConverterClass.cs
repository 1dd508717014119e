/*
 * Reads four bytes in the platform's byte order as a 32-bit integer, and returns it either
 * unsigned or as seconds since the Unix epoch.
 */
using System;
using System.Collections.Generic;

namespace Data2Graph_Converter
{
    class ConverterClass
    {
        public long ConvertListToInt(List<byte> data)
        {
            // A shorter list leaves trailing zero bytes; five or more items throw
            // IndexOutOfRangeException.
            byte[] byteArray = new byte[4];
            int i = 0;

            foreach (byte item in data)
            {
                byteArray[i++] = item;
            }

            int returnValue = BitConverter.ToInt32(byteArray, 0);

            if (returnValue < 0)
            {
                // Adding 2^32 undoes the sign: bytes FF FF FF FF read as -1 and return 4294967295.
                return returnValue + 4294967296;
            }

            return returnValue;
        }

        public long ConvertArrayToInt(byte[] data)
        {
            int returnValue = BitConverter.ToInt32(data, 0);

            if (returnValue < 0)
            {
                return returnValue + 4294967296;
            }
            else
            {
                return returnValue;
            }
        }

        public DateTime ConvertTime(byte[] byteValue)
        {
            int seconds = BitConverter.ToInt32(byteValue, 0);
            DateTime time = new DateTime(1970, 1, 1).AddSeconds(seconds);

            return time;
        }
    }
}
