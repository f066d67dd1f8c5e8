/*
 * Turns hex command-line arguments into bytes, prints their CRC, then seals a copy with trailing
 * CRC bytes and prints and checks it.
 */
using System;
using CRC16dll;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            byte[] data = new byte[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                data[i] = Convert.ToByte(args[i], 16);
            }
            CRC16 crc = new CRC16();
            Console.WriteLine(crc.CRC16_Check(data).ToString("X4"));
            // The two extra bytes are left for GetCRC16Check to fill with the CRC.
            byte[] frame = new byte[data.Length + 2];
            Array.Copy(data, frame, data.Length);
            crc.GetCRC16Check(frame);
            Console.WriteLine(BitConverter.ToString(frame));
            Console.WriteLine(crc.IsCRC16Check(frame));
        }
    }
}
