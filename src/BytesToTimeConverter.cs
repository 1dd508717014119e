/*
 * Turns four bytes holding a signed count of seconds since the Unix epoch into a DateTime; the
 * one-argument overload reads from index zero.
 */
using System;

namespace Data2Graph_Converter
{
    class BytesToTimeConverter
    {
        public static DateTime ConvertTime (byte[] byteValue)
        {
            return ConvertTime(byteValue, 0);
        }
        public static DateTime ConvertTime(byte[] byteValue, int offset)
        {
            // BitConverter uses the host's byte order, so the input bytes must be in that order.
            int seconds = BitConverter.ToInt32(byteValue, offset);
            DateTime epoch = new DateTime(1970, 1, 1);
            return epoch.AddSeconds(seconds);
        }
    }
}
