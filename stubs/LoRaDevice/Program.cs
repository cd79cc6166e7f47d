// Stand-in for the LoRa sensor node on its USB-serial cable. It opens a pty pair, links the slave
// at the path it is given (default /dev/ttyUSB0) and answers LoRaTool from the state it holds:
// AT commands, the bootloader's firmware frames, stored records and the factory tests.
// usage: mono LoRaDevice.exe [link] [records file] [firmware output] [state file]
//   records file: a line a record, "<unix time> <v1> <v2> <v3> <v4>", values in tenths
//   state file: the node's flash (saved settings, DEVADDR2), written after every command
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace LoRaDevice
{
    static class Program
    {
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int symlink(string target, string link);
        [DllImport("libc")] static extern int rename(string from, string to);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buf, IntPtr count);

        const int O_RDWR = 2, O_NOCTTY = 0x100;
        const int FRAME_LEN = 532, FRAME_HEAD_LEN = 20, RECORD_LEN = 12;
        static readonly byte[] TAG = { 0xAA, 0x55, 0xA5, 0x5A };

        /* value formats of the settings; a value that does not match is refused */
        static readonly Dictionary<string, string> FORMATS = new Dictionary<string, string>
        {
            { "DEVEUI", "^([0-9A-F]{2}:){7}[0-9A-F]{2}$" },
            { "DEVADDR", "^([0-9A-F]{2}:){3}[0-9A-F]{2}$" },
            { "SENSOR", "^[0-9A-F]{1,2}$" },
            { "FREQMODE", "^[A-Z]+$" },
            { "ADR", "^[01]$" },
            { "RX1DL", "^[0-9]{1,5}$" },
            { "CHGROUP", "^[0-9]{1,2}$" },
        };
        static readonly Dictionary<string, string> DEFAULTS = new Dictionary<string, string>
        {
            { "DEVEUI", "00:00:00:00:00:00:00:00" }, { "DEVADDR", "00:00:00:00" }, { "SENSOR", "3" },
            { "FREQMODE", "STD" }, { "ADR", "0" }, { "RX1DL", "1000" }, { "CHGROUP", "1" },
        };

        static int mFd;
        static string mRecordsPath, mFirmwarePath, mStatePath;
        static Dictionary<string, string> mSettings = new Dictionary<string, string>(DEFAULTS);
        static Dictionary<string, string> mFlash = new Dictionary<string, string>(DEFAULTS);
        static uint mDevAddr2;
        static long mRtcBase = 1577836800;
        static DateTime mRtcSetAt = DateTime.Now;
        static byte[] mImage;
        static uint mNextOffset;

        static void Main(string[] args)
        {
            string link = args.Length > 0 ? args[0] : "/dev/ttyUSB0";
            mRecordsPath = args.Length > 1 ? args[1] : "records.txt";
            mFirmwarePath = args.Length > 2 ? args[2] : "firmware.bin";
            mStatePath = args.Length > 3 ? args[3] : "node.state";

            mFd = posix_openpt(O_RDWR | O_NOCTTY);
            if (mFd < 0 || grantpt(mFd) != 0 || unlockpt(mFd) != 0)
            {
                throw new IOException("no pty");
            }
            string slave = Marshal.PtrToStringAnsi(ptsname(mFd));

            /* hold the slave open in raw mode, so the pty stays up while the tool reopens it */
            int slaveFd = open(slave, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(slaveFd, termios);
            cfmakeraw(termios);
            tcsetattr(slaveFd, 0, termios);

            File.Delete(link);
            symlink(slave, link);
            SaveState();
            Console.WriteLine("LoRa node on " + link + " -> " + slave);

            List<byte> rx = new List<byte>();
            byte[] buf = new byte[4096];
            while (true)
            {
                int n = (int)read(mFd, buf, (IntPtr)buf.Length);
                if (n <= 0)
                {
                    System.Threading.Thread.Sleep(10);
                    continue;
                }
                rx.AddRange(buf.Take(n));
                Process(rx);
            }
        }

        /* take whole frames and lines from the front of what was received */
        static void Process(List<byte> rx)
        {
            while (rx.Count > 0)
            {
                if (rx.Count >= TAG.Length && rx.Take(TAG.Length).SequenceEqual(TAG))
                {
                    if (rx.Count < FRAME_LEN)
                    {
                        return;
                    }
                    Frame(rx.Take(FRAME_LEN).ToArray());
                    rx.RemoveRange(0, FRAME_LEN);
                    continue;
                }

                int end = Encoding.ASCII.GetString(rx.ToArray()).IndexOf("\r\n");
                if (end < 0)
                {
                    return;
                }
                string line = Encoding.ASCII.GetString(rx.ToArray(), 0, end);
                rx.RemoveRange(0, end + 2);
                Console.WriteLine("<- " + line);
                Reply(Command(line));
                SaveState();
            }
        }

        static void Reply(byte[] data)
        {
            write(mFd, data, (IntPtr)data.Length);
        }

        static byte[] Text(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        static byte[] Command(string line)
        {
            Match m = Regex.Match(line, "^AT(\\+([A-Z0-9]+))?(=(.*))?$");
            if (!m.Success)
            {
                return Text("\r\nERROR\r\n");
            }
            string name = m.Groups[2].Value, value = m.Groups[4].Value;
            bool query = value == "?";
            const string OK = "\r\nOK\r\n";

            switch (name)
            {
                case "":
                    return Text(OK);
                case "ROOTRESTORE":
                    mSettings = new Dictionary<string, string>(DEFAULTS);
                    return Text(OK);
                case "SAVE":
                    mFlash = new Dictionary<string, string>(mSettings);
                    return Text(OK);
                case "RST":
                    mSettings = new Dictionary<string, string>(mFlash);
                    return Text("\r\nBOOT\r\n");
                case "DEVADDR2":
                    if (query)
                    {
                        return Text(string.Format("\r\n+DEVADDR2:0x{0:X8},NWKID:0x{1:X2},NWKADDR:0x{2:X7}" + OK,
                            mDevAddr2, mDevAddr2 >> 25, mDevAddr2 & 0x1FFFFFF));
                    }
                    return Text(uint.TryParse(value, out mDevAddr2) ? OK : "\r\nERROR\r\n");
                case "READDATA":
                    Match r = Regex.Match(value, "^([0-9]+),([0-9]+)$");
                    return r.Success ? Records(int.Parse(r.Groups[1].Value), int.Parse(r.Groups[2].Value))
                        : Text("\r\nERROR\r\n");
                case "FTYRTC":
                    if (query)
                    {
                        long now = mRtcBase + (long)(DateTime.Now - mRtcSetAt).TotalSeconds;
                        return Text("\r\n+FTYRTC:" + DateTimeOffset.FromUnixTimeSeconds(now).LocalDateTime
                            .ToString("yyyy-MM-dd HH:mm:ss") + OK);
                    }
                    if (!long.TryParse(value, out mRtcBase))
                    {
                        return Text("\r\nERROR\r\n");
                    }
                    mRtcSetAt = DateTime.Now;
                    return Text(OK);
                case "FTYLED":
                case "FTYLCD":
                case "FTYBEEPER":
                case "FTYSENSOR":
                case "FTYFLASH":
                case "FTYLORA":
                    // Each factory test answers PASS here without testing anything, while the node
                    // itself runs the test and can report failure.
                    return Text("\r\n+" + name + ":PASS" + OK);
            }

            if (FORMATS.ContainsKey(name) && Regex.IsMatch(value, FORMATS[name]))
            {
                mSettings[name] = value;
                return Text(OK);
            }
            return Text("\r\nERROR\r\n");
        }

        /* "DM", chk, dataNum, sensorType, then each record: uint32 time, four int16 values */
        static byte[] Records(int start, int count)
        {
            string[] lines = File.ReadAllLines(mRecordsPath).Where(l => l.Trim() != "").ToArray();
            int num = Math.Max(0, Math.Min(Math.Min(count, 10), lines.Length - start));
            byte[] packet = new byte[8 + num * RECORD_LEN];
            packet[0] = (byte)'D';
            packet[1] = (byte)'M';
            packet[3] = (byte)num;
            BitConverter.GetBytes(Convert.ToUInt32(mSettings["SENSOR"], 16)).CopyTo(packet, 4);
            for (int i = 0; i < num; i++)
            {
                string[] fields = lines[start + i].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                int pos = 8 + i * RECORD_LEN;
                BitConverter.GetBytes(uint.Parse(fields[0])).CopyTo(packet, pos);
                for (int v = 0; v < 4; v++)
                {
                    BitConverter.GetBytes(short.Parse(fields[v + 1])).CopyTo(packet, pos + 4 + v * 2);
                }
            }
            for (int i = 3; i < packet.Length; i++)
            {
                packet[2] += packet[i];
            }
            return packet;
        }

        /* a firmware frame: written at its offset when its CRC holds; the reply names the next offset */
        static void Frame(byte[] frame)
        {
            uint totalSize = BitConverter.ToUInt32(frame, 8);
            uint curSize = BitConverter.ToUInt32(frame, 12);
            uint offset = BitConverter.ToUInt32(frame, 16);
            bool good = curSize <= FRAME_LEN - FRAME_HEAD_LEN && offset + curSize <= totalSize
                && Crc16(frame, 8, FRAME_HEAD_LEN + (int)curSize) == BitConverter.ToUInt16(frame, 6);
            if (good)
            {
                if (mImage == null || mImage.Length != totalSize)
                {
                    mImage = new byte[totalSize];
                }
                Array.Copy(frame, FRAME_HEAD_LEN, mImage, offset, curSize);
                mNextOffset = offset + curSize;
                if (mNextOffset == totalSize)
                {
                    File.WriteAllBytes(mFirmwarePath, mImage);
                    Console.WriteLine("firmware of " + totalSize + " bytes written to " + mFirmwarePath);
                }
            }
            Console.WriteLine("<- frame at " + offset + (good ? "" : ", refused"));

            byte[] reply = new byte[FRAME_HEAD_LEN];
            TAG.CopyTo(reply, 0);
            reply[4] = 1;
            reply[5] = (byte)(good ? 0 : 1);
            BitConverter.GetBytes(totalSize).CopyTo(reply, 8);
            BitConverter.GetBytes(curSize).CopyTo(reply, 12);
            BitConverter.GetBytes(mNextOffset).CopyTo(reply, 16);
            BitConverter.GetBytes(Crc16(reply, 8, FRAME_HEAD_LEN)).CopyTo(reply, 6);
            Reply(reply);
        }

        /* CRC-16/MODBUS over buf[start..end) */
        static ushort Crc16(byte[] buf, int start, int end)
        {
            ushort crc = 0xFFFF;
            for (int i = start; i < end; i++)
            {
                crc ^= buf[i];
                for (int j = 0; j < 8; j++)
                {
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
                }
            }
            return crc;
        }

        static void SaveState()
        {
            File.WriteAllLines(mStatePath + ".new", mFlash.Select(kv => kv.Key + "=" + kv.Value)
                .Concat(new[] { "DEVADDR2=" + mDevAddr2 }));
            rename(mStatePath + ".new", mStatePath);
        }
    }
}
