/*
 * Helpers for the tool's binary data. Two methods copy a marshalable struct to or from a byte
 * buffer through a block of unmanaged memory that is allocated and freed within each call. Two
 * more compute a CRC-16/MODBUS and an 8-bit additive checksum over byte ranges. The rest convert
 * Unix seconds to local time, read the current Unix time and sleep. The class holds no fields, so
 * calls share no state and may come in any order.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace wyCommon
{
    public class Common
    {
        /* 结构体转字节数组, 返回结构体长度 */
        public int COM_StructToBytes(object structObj, byte[] buf)
        {
            // Marshal.SizeOf gives the unmanaged layout size, which can differ from the managed
            // one. buf must hold at least this many bytes, or Marshal.Copy throws; the finally
            // block still frees the memory.
            int size = Marshal.SizeOf(structObj);
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                // fDeleteOld is false because the block is fresh and holds no earlier structure to
                // release.
                Marshal.StructureToPtr(structObj, ptr, false);
                Marshal.Copy(ptr, buf, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return size;
        }

        /* 字节数组转结构体, 长度不足时返回默认结构体 */
        public object COM_BytesToStruct(byte[] buf, int offset, int len, Type type)
        {
            int size = Marshal.SizeOf(type);
            // A len below the struct size returns a default-constructed instance (fields zero or
            // null) without reading buf. When len is large enough, offset plus size must still fit
            // in buf, or the copy throws.
            if (len < size)
            {
                return Activator.CreateInstance(type);
            }

            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(buf, offset, ptr, size);
                return Marshal.PtrToStructure(ptr, type);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        /* CRC-16/MODBUS, buf[start..end) */
        public UInt16 COM_Crc16(byte[] buf, long start, long end)
        {
            // Uses initial value 0xFFFF, reflected polynomial 0xA001 and no final XOR. An empty
            // range (start >= end) returns 0xFFFF unchanged.
            UInt16 crc = 0xFFFF;
            for (long i = start; i < end; i++)
            {
                crc ^= buf[i];
                for (int j = 0; j < 8; j++)
                {
                    // Each byte is shifted out low bit first, eight steps per byte. The polynomial
                    // is XORed in only when the bit falling off is 1.
                    crc = (UInt16)(((crc & 0x01) != 0) ? ((crc >> 1) ^ 0xA001) : (crc >> 1));
                }
            }
            return crc;
        }

        /* 校验和: 从start起len字节之和的低字节 */
        public byte COM_CheckSum(byte[] buf, int start, int len)
        {
            // The byte sum wraps modulo 256, so only the low byte is kept: 0x80 + 0x90 gives 0x10.
            // A len of 0 returns 0.
            byte sum = 0;
            for (int i = start; i < start + len; i++)
            {
                sum += buf[i];
            }
            return sum;
        }

        public DateTime UnixTimeStampToDateTime(UInt32 timeStamp)
        {
            // The result is in the machine's local time zone, so the same stamp shows differently
            // on machines in other zones.
            return DateTimeOffset.FromUnixTimeSeconds(timeStamp).LocalDateTime;
        }

        public long GetTimeStamp()
        {
            return DateTimeOffset.Now.ToUnixTimeSeconds();
        }

        public void COM_Sleep(int ms)
        {
            Thread.Sleep(ms);
        }
    }
}
