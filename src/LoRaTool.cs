/*
 * Declares packed byte layouts for packets marshalled to and from raw bytes, a sensor kind
 * enumeration, and a plain record holding an open FileStream with size, offset and failure
 * counters. Pack = 1 with sequential layout puts the fields back to back with no padding, and each
 * byte array is inlined at its SizeConst length.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Windows.Forms;
using System.IO;
using talraTo;
using solleDor;

namespace LoRaTool
{
    /// <summary>
    /// Pack = 1 makes this 128 bytes: four single bytes, a four-byte sensorType, then data
    /// marshalled as exactly 120 inline bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct DATA_RX_INFO_ST
    {
        [MarshalAs(UnmanagedType.U1)] public byte tag1;
        [MarshalAs(UnmanagedType.U1)] public byte tag2;
        [MarshalAs(UnmanagedType.U1)] public byte chk;
        [MarshalAs(UnmanagedType.U1)] public byte dataNum;
        [MarshalAs(UnmanagedType.U4)] public UInt32 sensorType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 120)] public byte[] data;
    }

    /// <summary>
    /// Twenty bytes with no padding: six single bytes, crc at byte 6, then totalSize, curSize and
    /// offset at bytes 8, 12 and 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct RX_INFO_ST
    {
        [MarshalAs(UnmanagedType.U1)] public byte tag1;
        [MarshalAs(UnmanagedType.U1)] public byte tag2;
        [MarshalAs(UnmanagedType.U1)] public byte tag3;
        [MarshalAs(UnmanagedType.U1)] public byte tag4;
        [MarshalAs(UnmanagedType.U1)] public byte ver;
        [MarshalAs(UnmanagedType.U1)] public byte errCode;
        [MarshalAs(UnmanagedType.U2)] public UInt16 crc;
        [MarshalAs(UnmanagedType.U4)] public UInt32 totalSize;
        [MarshalAs(UnmanagedType.U4)] public UInt32 curSize;
        [MarshalAs(UnmanagedType.U4)] public UInt32 offset;
    }

    /// <summary>
    /// Matches RX_INFO_ST field for field over its first 20 bytes, then appends 512 inline data
    /// bytes, 532 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TX_INFO_ST
    {
        [MarshalAs(UnmanagedType.U1)] public byte tag1;
        [MarshalAs(UnmanagedType.U1)] public byte tag2;
        [MarshalAs(UnmanagedType.U1)] public byte tag3;
        [MarshalAs(UnmanagedType.U1)] public byte tag4;
        [MarshalAs(UnmanagedType.U1)] public byte ver;
        [MarshalAs(UnmanagedType.U1)] public byte errCode;
        [MarshalAs(UnmanagedType.U2)] public UInt16 crc;
        [MarshalAs(UnmanagedType.U4)] public UInt32 totalSize;
        [MarshalAs(UnmanagedType.U4)] public UInt32 curSize;
        [MarshalAs(UnmanagedType.U4)] public UInt32 offset;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)] public byte[] data;
    }

    /// <summary>
    /// Values count up from 0, so SEN_TP_MAX equals 6, the number of entries before it.
    /// </summary>
    public enum SENSOR_TYPE_EN
    {
        SEN_TP_TEMP  = 0,    //温度
        SEN_TP_HUMI  ,       //湿度
        SEN_TP_O2    ,       //氧气
        SEN_TP_PM2_5 ,       //PM2.5
        SEN_TP_PM10  ,       //PM10
        SEN_TP_TVOC  ,       //TVOC
        SEN_TP_MAX   ,
    }

    /// <summary>
    /// Copying this struct copies the FileStream reference, so every copy shares one stream.
    /// </summary>
    public struct AppInfo_st
    {
        public FileStream fs;
        public UInt32 fileSize;
        public UInt32 offset;
        public int failCount;
    }
}
