/*
 * Checks the CRC16 class against the Modbus check value. It also confirms that sealing writes the
 * CRC into the frame's last two bytes, low byte first and in place, that changing one byte fails
 * the check, and that null or too-short input throws.
 */
using System;
using System.Text;
using Xunit;

namespace CRC16dll.Tests
{
    public class CRC16Tests
    {
        [Fact]
        public void CRC16_CheckGivesModbusCheckValue()
        {
            Assert.Equal(0x4B37, new CRC16().CRC16_Check(Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void GetCRC16CheckWritesCrcLowByteFirst()
        {
            byte[] frame = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01, 0x00, 0x00 };
            byte[] sealedFrame = new CRC16().GetCRC16Check(frame);
            Assert.Same(frame, sealedFrame);
            // The first six bytes have the CRC 0x0A84, which is stored as 84 then 0A.
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01, 0x84, 0x0A }, sealedFrame);
        }

        [Fact]
        public void IsCRC16CheckTellsSoundFromDamagedFrame()
        {
            byte[] frame = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01, 0x84, 0x0A };
            Assert.True(new CRC16().IsCRC16Check(frame));
            frame[3] = 0x01;
            Assert.False(new CRC16().IsCRC16Check(frame));
        }

        [Theory]
        [InlineData(null)]
        [InlineData(new byte[] { 0x01, 0x03 })]
        public void GetAndIsThrowOnNullOrShortArray(byte[] data)
        {
            // Assert.Throws matches only the exact type System.Exception, so a derived type such
            // as ArgumentNullException would fail here.
            Assert.Throws<Exception>(() => new CRC16().GetCRC16Check(data));
            Assert.Throws<Exception>(() => new CRC16().IsCRC16Check(data));
        }
    }
}
