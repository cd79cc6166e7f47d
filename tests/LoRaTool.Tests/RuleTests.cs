/*
 * Tests, with xUnit, the low-level rules the tool's jobs depend on: CRC and checksum values,
 * struct packing, serial buffering, INI reads and writes, spreadsheet duplicate refusal and
 * download failure. The last two tests drive the main form through FormDriver against a
 * pseudo-terminal. Cable creates the pty and a symlink at a device path, and Answer runs a
 * background thread that replies to whatever the form writes. Unplug deletes the link, which ends
 * that thread's loop, before it closes the descriptor. It runs in finally so the link is removed
 * even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LoRaTool.Tests
{
    /* the rules the jobs rest on */
    public class RuleTests
    {
        private readonly wyCommon.Common mCommon = new wyCommon.Common();

        [Fact]
        public void Crc16AndCheckSumOnKnownVectors()
        {
            byte[] buf = Encoding.ASCII.GetBytes("xx123456789yy");
            // The third argument acts as an end index, not a length: the range 2..10 covers
            // exactly "123456789" between the padding.
            Assert.Equal(0x4B37, mCommon.COM_Crc16(buf, 2, 11));   /* CRC-16/MODBUS of "123456789" */
            // An empty range, with start equal to end, must return the CRC's initial value
            // untouched.
            Assert.Equal(0xFFFF, mCommon.COM_Crc16(buf, 2, 2));

            byte[] data = { 0x44, 0x4D, 0x00, 0x80, 0x90, 0x05, 0x77 };
            // Here the third argument is a count: bytes 3 to 5 sum to 0x80 + 0x90 + 0x05 = 0x115,
            // and only the low byte 0x15 is kept.
            Assert.Equal(0x15, mCommon.COM_CheckSum(data, 3, 3));
        }

        [Fact]
        public void StructToBytesAndBackAndAShortReply()
        {
            RX_INFO_ST rx = new RX_INFO_ST { tag1 = 0xAA, crc = 0x1234, totalSize = 3000, offset = 512 };
            byte[] buf = new byte[32];
            // The packed struct takes 20 bytes, with its fields stored little-endian.
            Assert.Equal(20, mCommon.COM_StructToBytes(rx, buf));
            // crc 0x1234 lands low byte first at offsets 6 and 7.
            Assert.Equal(new byte[] { 0x34, 0x12 }, new[] { buf[6], buf[7] });
            // offset 512 is 0x00000200, stored as 00 02 00 00 at offsets 16 to 19.
            Assert.Equal(new byte[] { 0x00, 0x02, 0x00, 0x00 }, new[] { buf[16], buf[17], buf[18], buf[19] });

            RX_INFO_ST back = (RX_INFO_ST)mCommon.COM_BytesToStruct(buf, 0, 20, typeof(RX_INFO_ST));
            Assert.Equal(rx, back);
            // A reply one byte short of the struct size yields a default struct rather than a
            // partial one.
            RX_INFO_ST shortReply = (RX_INFO_ST)mCommon.COM_BytesToStruct(buf, 0, 19, typeof(RX_INFO_ST));
            Assert.Equal(default(RX_INFO_ST), shortReply);
        }

        [Fact]
        public void UartBuffersWakesAndCleans()
        {
            List<int> lengths = new List<int>();
            // The receive callback must get a buffer one byte longer than the length it reports,
            // and each call's length is recorded.
            talraTo.Uart uart = new talraTo.Uart(new SerialPort { ReadTimeout = 20 },
                (data, len) => { Assert.Equal(len + 1, data.Length); lengths.Add(len); });
            // Opening a port that does not exist must report false rather than throw.
            Assert.False(uart.Open("/dev/ttyNONE"));
            Assert.True(uart.Open(FormDriver.Port));
            try
            {
                uart.Send("AT\r\n");
                Assert.True(uart.WaitSem(1000));
                Assert.Contains("\r\nOK\r\n", uart.GetRecvDataString());
                byte[] buf = new byte[3];
                // GetRecvDataString is expected to leave the bytes buffered, so this read still
                // starts at the reply's first byte.
                Assert.Equal(3, uart.GetRecvData(ref buf, 3));
                Assert.Equal("\r\nO", Encoding.ASCII.GetString(buf));

                uart.Send("AT\r\n");
                System.Threading.Thread.Sleep(300);
                // Each "\r\nOK\r\n" reply is 6 bytes and triggers one callback, so two commands
                // give two entries of 6; the sleep gives the second reply time to arrive.
                Assert.Equal(new[] { 6, 6 }, lengths);
                uart.CleanRecv();
                // CleanRecv must clear both the pending signal and the buffered bytes.
                Assert.False(uart.WaitSem(100));
                Assert.Equal(0, uart.GetRecvData(ref buf, 3));
            }
            finally
            {
                uart.Close();
            }
        }

        [Fact]
        public void ProfileReadsMissingAsEmptyAndKeepsSections()
        {
            string ini = Path.GetTempFileName();
            File.Delete(ini);
            wyProfile.Profile profile = new wyProfile.Profile();
            // A missing file reads as 0 for integers and as an empty string for strings.
            Assert.Equal(0, profile.ReadIntValue("VERSION", "AppVerCode", ini));
            Assert.Equal("", profile.ReadStringValue("VERSION", "Updates", ini));

            File.WriteAllText(ini, "[OTHER]\nAppVerCode=9\n[VERSION]\nUpdates=a=b\n");
            // The key exists only under OTHER, so VERSION does not see it: lookups are per
            // section.
            Assert.Equal(0, profile.ReadIntValue("VERSION", "AppVerCode", ini));
            // Only the first '=' separates key from value, so the value keeps its own '='.
            Assert.Equal("a=b", profile.ReadStringValue("VERSION", "Updates", ini));
            profile.WriteIntValue("VERSION", "AppVerCode", 4, ini);
            profile.WriteIntValue("OTHER", "AppVerCode", 5, ini);
            Assert.Equal(4, profile.ReadIntValue("VERSION", "AppVerCode", ini));
            Assert.Equal(5, profile.ReadIntValue("OTHER", "AppVerCode", ini));
        }

        [Fact]
        public void ExcelRefusesARepeatAfterReopen()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            wyExcel.Excel excel = new wyExcel.Excel();
            excel.EXCEL_Create(file, new[] { "设备地址" });
            Assert.True(excel.EXCEL_WriteEx(file, new[] { "0001" }, 0));
            excel.EXCEL_Close(file);

            excel.EXCEL_Open(file);
            // After reopening, values already in column 0, the header included, count as taken, so
            // repeats are refused while a new value is accepted.
            Assert.False(excel.EXCEL_WriteEx(file, new[] { "0001" }, 0));
            Assert.False(excel.EXCEL_WriteEx(file, new[] { "设备地址" }, 0));
            Assert.True(excel.EXCEL_WriteEx(file, new[] { "0002" }, 0));
        }

        [Fact]
        public void DownloadFailsWithoutWritingWhenRefused()
        {
            string dir = Path.GetTempPath();
            wyUpgrade.Upgrade upgrade = new wyUpgrade.Upgrade(dir);
            string name = Guid.NewGuid().ToString("N");
            // Port 1 on loopback is expected to refuse the connection.
            Assert.False(upgrade.Upgrade_Download("http://127.0.0.1:1/", "config.ini", name));
            Assert.False(upgrade.Upgrade_Download("http://updates.example/pcTools/LoRaTH/", "none.ini", name));
            // Neither failure may leave a file behind; the temp path ends in a separator, so
            // concatenation gives the target path.
            Assert.False(File.Exists(dir + name));
        }

        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] internal static extern int symlink(string target, string link);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern int read(int fd, byte[] buf, int count);
        [DllImport("libc")] private static extern int write(int fd, byte[] buf, int count);

        /* a cable of its own at link: a pty whose other end nobody reads until Answer is started */
        private static int Cable(string link)
        {
            // Opens the master side of a new pseudo-terminal; grantpt and unlockpt must follow
            // before the slave side can be opened.
            int fd = posix_openpt(0x102);
            grantpt(fd);
            unlockpt(fd);
            File.Delete(link);
            // The form opens this link as a serial device and so reaches the slave side, while the
            // returned master descriptor is the node's end.
            symlink(Marshal.PtrToStringAnsi(ptsname(fd)), link);
            return fd;
        }

        /* a node at the cable's other end: what it reads is answered with reply's bytes, until link is gone */
        private static Thread Answer(int fd, string link, Func<string, byte[]> reply)
        {
            Thread node = new Thread(() =>
            {
                byte[] buf = new byte[4096];
                while (File.Exists(link))
                {
                    int n = read(fd, buf, buf.Length);
                    // A null reply means staying silent; the short sleep happens only when nothing
                    // was read, so the loop does not spin.
                    byte[] answer = (n > 0) ? reply(Encoding.ASCII.GetString(buf, 0, n)) : null;
                    if (answer != null)
                    {
                        write(fd, answer, answer.Length);
                    }
                    else if (n <= 0)
                    {
                        Thread.Sleep(10);
                    }
                }
            });
            node.IsBackground = true;
            node.Start();
            return node;
        }

        private static void Unplug(int fd, string link, Thread node)
        {
            File.Delete(link);
            // node is null when the test fails before starting it, and the join is bounded in case
            // read is still blocking.
            node?.Join(1000);
            close(fd);
        }

        [Fact]
        public void UpgradeFailsWhenTheNodeIsSilentOrGarbled()
        {
            string link = "/dev/ttyUSB9";
            int fd = Cable(link);
            Thread node = null;
            int frames = 0;
            string bin = Path.GetTempFileName();
            File.WriteAllBytes(bin, new byte[600]);
            try
            {
                using (FormDriver d = new FormDriver())
                {
                    // With no port open this click should only raise the first prompt; the next,
                    // with a port but no file, raises the second, and d.Boxes keeps them in that
                    // order.
                    d.Click("btn_soft_start_Click");
                    d.OpenPort(link);
                    d.Click("btn_soft_start_Click");
                    d.Get<TextBox>("text_soft_path").Text = bin;
                    // The upgrade now starts, but nothing reads the pty yet, so the node is
                    // silent.
                    d.Click("btn_soft_start_Click");
                    Label status = d.Get<Label>("label_soft_status");
                    Assert.True(FormDriver.Pump(() => status.Text != "升级中...", 20000));

                    Assert.Equal("升级失败", status.Text);
                    Assert.Equal(new[] { "请先打开串口", "请先选择程序文件" }, d.Boxes);

                    /* a node that boots but answers every frame with a broken CRC */
                    node = Answer(fd, link, cmd =>
                    {
                        // The reset command gets a boot banner so the upgrade goes on to send
                        // frames; every other write counts as a frame and gets 20 zero bytes.
                        if (cmd.Contains("AT+RST"))
                        {
                            return Encoding.ASCII.GetBytes("\r\nBOOT\r\n");
                        }
                        frames++;
                        return new byte[20];
                    });
                    d.Click("btn_soft_start_Click");
                    Assert.True(FormDriver.Pump(() => status.Text != "升级中...", 20000));
                    Assert.Equal("升级失败", status.Text);
                    // A nonzero count shows the failure came after frames were sent, not from
                    // silence.
                    Assert.NotEqual(0, frames);
                }
            }
            finally
            {
                Unplug(fd, link, node);
            }
        }

        [Fact]
        public void ExportSkipsNoiseAndEndsOnBadPackets()
        {
            /* records 0-1 come clean, record 2 after line noise, then every packet fails its checksum */
            string link = "/dev/ttyUSB8";
            int fd = Cable(link);
            // Replies depend on the index after READDATA=: 0 gets records 0 and 1, 2 gets two
            // noise bytes and then record 2, any later index gets one record with its checksum off
            // by one, and anything else gets no reply.
            Thread node = Answer(fd, link, cmd =>
            {
                Match m = Regex.Match(cmd, "READDATA=([0-9]+)");
                int first = m.Success ? int.Parse(m.Groups[1].Value) : -1;
                return (first == 0) ? Packet(0, 2, 0)
                    : (first == 2) ? new byte[] { 0x5A, 0x37 }.Concat(Packet(2, 1, 0)).ToArray()
                    : (first > 2) ? Packet(first, 1, 1) : null;
            });
            try
            {
                using (FormDriver d = new FormDriver())
                {
                    d.OpenPort(link);
                    d.Get<TextBox>("text_data_path").Text = Path.GetTempFileName();
                    d.Click("btn_data_start_Click");
                    Assert.True(FormDriver.Pump(() => d.Get<Label>("data_status").Text == "导出完成", 10000));
                    // The export must skip the noise, stop at the bad packet and report records 0,
                    // 1 and 2, three in all.
                    Assert.Equal("3", d.Get<Label>("data_total").Text);
                }
            }
            finally
            {
                Unplug(fd, link, node);
            }
        }

        /* an export packet: "DM", its checksum off by error, num records of sensor type 3 from first */
        private static byte[] Packet(int first, int num, int error)
        {
            // An 8-byte header, then 12 bytes per record, of which only the first 4 are filled.
            byte[] packet = new byte[8 + num * 12];
            packet[0] = (byte)'D';
            packet[1] = (byte)'M';
            packet[3] = (byte)num;
            packet[4] = 3;
            for (int i = 0; i < num; i++)
            {
                // Each record starts with a distinct 32-bit value, first + i above a fixed base,
                // in the machine's byte order.
                BitConverter.GetBytes((uint)(1700000000 + first + i)).CopyTo(packet, 8 + i * 12);
            }
            // The checksum is the low byte of the sum of every byte from index 3 on, the range
            // COM_CheckSum reads above; with num 1 the header alone adds 1 + 3 = 4, and error 1
            // makes the stored byte one too large.
            packet[2] = (byte)(packet.Skip(3).Sum(b => b) + error);
            return packet;
        }
    }
}
