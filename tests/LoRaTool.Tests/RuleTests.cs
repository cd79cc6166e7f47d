using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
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
            Assert.Equal(0x4B37, mCommon.COM_Crc16(buf, 2, 11));   /* CRC-16/MODBUS of "123456789" */
            Assert.Equal(0xFFFF, mCommon.COM_Crc16(buf, 2, 2));

            byte[] data = { 0x44, 0x4D, 0x00, 0x80, 0x90, 0x05, 0x77 };
            Assert.Equal(0x15, mCommon.COM_CheckSum(data, 3, 3));
        }

        [Fact]
        public void StructToBytesAndBackAndAShortReply()
        {
            RX_INFO_ST rx = new RX_INFO_ST { tag1 = 0xAA, crc = 0x1234, totalSize = 3000, offset = 512 };
            byte[] buf = new byte[32];
            Assert.Equal(20, mCommon.COM_StructToBytes(rx, buf));
            Assert.Equal(new byte[] { 0x34, 0x12 }, new[] { buf[6], buf[7] });
            Assert.Equal(new byte[] { 0x00, 0x02, 0x00, 0x00 }, new[] { buf[16], buf[17], buf[18], buf[19] });

            RX_INFO_ST back = (RX_INFO_ST)mCommon.COM_BytesToStruct(buf, 0, 20, typeof(RX_INFO_ST));
            Assert.Equal(rx, back);
            RX_INFO_ST shortReply = (RX_INFO_ST)mCommon.COM_BytesToStruct(buf, 0, 19, typeof(RX_INFO_ST));
            Assert.Equal(default(RX_INFO_ST), shortReply);
        }

        [Fact]
        public void UartBuffersWakesAndCleans()
        {
            List<int> lengths = new List<int>();
            talraTo.Uart uart = new talraTo.Uart(new SerialPort { ReadTimeout = 20 },
                (data, len) => { Assert.Equal(len + 1, data.Length); lengths.Add(len); });
            Assert.False(uart.Open("/dev/ttyNONE"));
            Assert.True(uart.Open(FormDriver.Port));
            try
            {
                uart.Send("AT\r\n");
                Assert.True(uart.WaitSem(1000));
                Assert.Contains("\r\nOK\r\n", uart.GetRecvDataString());
                byte[] buf = new byte[3];
                Assert.Equal(3, uart.GetRecvData(ref buf, 3));
                Assert.Equal("\r\nO", Encoding.ASCII.GetString(buf));

                uart.Send("AT\r\n");
                System.Threading.Thread.Sleep(300);
                Assert.Equal(new[] { 6, 6 }, lengths);
                uart.CleanRecv();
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
            Assert.Equal(0, profile.ReadIntValue("VERSION", "AppVerCode", ini));
            Assert.Equal("", profile.ReadStringValue("VERSION", "Updates", ini));

            File.WriteAllText(ini, "[OTHER]\nAppVerCode=9\n[VERSION]\nUpdates=a=b\n");
            Assert.Equal(0, profile.ReadIntValue("VERSION", "AppVerCode", ini));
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
            Assert.False(upgrade.Upgrade_Download("http://127.0.0.1:1/", "config.ini", name));
            Assert.False(upgrade.Upgrade_Download("http://updates.example/pcTools/LoRaTH/", "none.ini", name));
            Assert.False(File.Exists(dir + name));
        }

        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] internal static extern int symlink(string target, string link);
        [DllImport("libc")] private static extern int close(int fd);

        [Fact]
        public void UpgradeFailsWhenTheNodeStaysSilent()
        {
            /* a cable with no node: a pty whose other end nobody reads */
            int fd = posix_openpt(0x102);
            grantpt(fd);
            unlockpt(fd);
            string silent = "/dev/ttyUSB9";
            File.Delete(silent);
            symlink(Marshal.PtrToStringAnsi(ptsname(fd)), silent);
            string bin = Path.GetTempFileName();
            File.WriteAllBytes(bin, new byte[600]);
            try
            {
                using (FormDriver d = new FormDriver())
                {
                    d.Click("btn_soft_start_Click");
                    d.OpenPort(silent);
                    d.Click("btn_soft_start_Click");
                    d.Get<TextBox>("text_soft_path").Text = bin;
                    d.Click("btn_soft_start_Click");
                    Label status = d.Get<Label>("label_soft_status");
                    Assert.True(FormDriver.Pump(() => status.Text != "升级中...", 20000));

                    Assert.Equal("升级失败", status.Text);
                    Assert.Equal(new[] { "请先打开串口", "请先选择程序文件" }, d.Boxes);
                }
            }
            finally
            {
                File.Delete(silent);
                close(fd);
            }
        }
    }
}
