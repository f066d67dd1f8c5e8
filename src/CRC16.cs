/*
 * Computes a 16-bit CRC (start value 0xFFFF, reflected polynomial 0xA001, no final XOR), then
 * either writes it into a buffer's last two bytes or checks it against them. Both public methods
 * copy all but the last two bytes and run CRC16_Check on that copy. They store or read the result
 * in host byte order through BitConverter.
 */
using System;
using System.Text;

namespace CRC16dll
{
    public class CRC16
    {
        public ushort CRC16_Check(byte[] data)
        {

            int len = data.Length;
            int i = 0;
            ushort wcrc;
            // Each byte is XORed into the low end, then eight right shifts apply the polynomial
            // whenever the bit shifted out is 1; the single byte 0x01 gives 0x807E.
            wcrc = 0xffff;
            while ((len--) != 0)
            {

                wcrc ^= data[i++];
                for (int j = 0; j < 8; j++)
                {
                    if ((wcrc & 1) == 1)
                        wcrc = (ushort)((wcrc >> 1) ^ 0xa001);
                    else wcrc = (ushort)(wcrc >> 1);
                }
            }
            return wcrc;

        }
        /// <summary>
        /// 算出数据包的CRC-16关键字 并存放在数据的末尾
        /// </summary>
        /// <param name="Data">要计算的byte[]数组</param>
        /// <returns>返回计算CRC-16校验后的byet[]数组</returns>
        public byte[] GetCRC16Check(byte[] Data)
        {
            if (Data == null)
            {
                throw new Exception("byte[]参数对象为空");
            }
            // At least one payload byte is needed besides the two CRC slots.
            if (Data.Length < 3)
            {
                throw new Exception("byte[] 数组参数长度为异常");
            }
            byte[] newbyte = new byte[Data.Length - 2];
            for (int i = 0; i < newbyte.Length; i++)
            {
                newbyte[i] = Data[i];
            }
            byte[] crcBytes = BitConverter.GetBytes(CRC16_Check(newbyte));
            // Writes into the caller's array in place; on little-endian hosts 0x807E is stored as
            // 7E 80.
            Data[Data.Length - 2] = crcBytes[0];
            Data[Data.Length - 1] = crcBytes[1];
            return Data;
        }
        /// <summary>
        /// 使用CRC16校验知否正常
        /// 如果数据包未被损坏，则与数据一起发送的校验和也有效。
        /// </summary>
        /// <param name="Data">要计算的byte[]数组</param>
        /// <returns>返回bool类型值 如果校验正确返回true 反之返回false</returns>
        public bool IsCRC16Check(byte[] Data)
        {
            if (Data == null)
            {
                throw new Exception("byte[]参数对象为空");
            }
            if (Data.Length < 3)
            {
                throw new Exception("输入的byte[]参数长度小于3");
            }
            byte[] newbyte = new byte[Data.Length - 2];
            for (int i = 0; i < newbyte.Length; i++)
            {
                newbyte[i] = Data[i];
            }
            // Reads the trailing two bytes in the same host order that GetCRC16Check writes them.
            if (CRC16_Check(newbyte) == BitConverter.ToUInt16(Data, Data.Length - 2))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
