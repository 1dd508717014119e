/*
 * Computes a bitwise CRC over the first number bytes of pack with the reflected 0xEDB88320
 * polynomial, starting from zero and with no final inversion.
 */
namespace Data2Graph_Converter
{
    public class CheckerCRC
    {
        public static uint checkCRC (byte[] pack, int number)
        {
            uint crc = 0;
            uint poly = 0xEDB88320;

            // A number of zero leaves crc at 0.
            for (int i = 0; i < number; i++ )
            {
                crc ^= pack[i];
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 1) != 0) crc = (crc >> 1) ^ poly;
                    else crc >>= 1;
                }

            }
            return crc;
        }
    }
}
