using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using MiniExcelLibs;
using Xunit;

namespace LoRaTool.Tests
{
    /* one test a job of ../shared/JOBS.md, through the form as Program starts it */
    public class JobTests
    {
        private static string TempDir()
        {
            // A GUID-named directory for each call keeps tests from seeing one another's files.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void J1_StartShowsTitleVisibleTabsAndPorts()
        {
            using (FormDriver d = new FormDriver())
            {
                Assert.Equal("LoRa辅助工具  V1.3", d.Form.Text);
                TabPane pane = d.Get<TabPane>("tabPane1");
                // TabPages holds only the pages EndInit left in place, so this pins both which
                // pages are visible and their order.
                Assert.Equal(new[] { "软件升级", "出厂配置" }, pane.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal("软件升级", pane.SelectedPage.Caption);
                ComboBox comNo = d.Get<ComboBox>("comNo");
                Assert.Contains(FormDriver.Port, comNo.Items.Cast<string>());
                Assert.Equal(0, comNo.SelectedIndex);
            }
        }

        [Fact]
        public void J2_PortOpensLocksAndCloses()
        {
            using (FormDriver d = new FormDriver())
            {
                d.OpenPort();
                // Red marks the open port, and the port list stays disabled until the port is
                // closed.
                Assert.Equal(Color.Red, d.Get<Label>("com_status").BackColor);
                Assert.False(d.Get<ComboBox>("comNo").Enabled);

                // The same button closes the port, turning the status black again and re-enabling
                // the list.
                d.Click("btnComOpen_Click");
                Assert.Equal("打开", d.Get<Button>("btnComOpen").Text);
                Assert.Equal(Color.Black, d.Get<Label>("com_status").BackColor);
                Assert.True(d.Get<ComboBox>("comNo").Enabled);

                /* a port listed that can't be opened */
                File.Delete("/dev/ttyUSB7");
                // A symlink to a missing target gives a port name that can be listed but not
                // opened.
                RuleTests.symlink("/nonexistent", "/dev/ttyUSB7");
                d.Click("comNo_DropDown");
                d.Get<ComboBox>("comNo").SelectedItem = "/dev/ttyUSB7";
                d.Click("btnComOpen_Click");
                // The link is removed before the asserts, so a failing assert leaves no stray
                // device entry.
                File.Delete("/dev/ttyUSB7");
                // FormDriver records the text of every message box as it closes it, so this checks
                // that exactly one box was shown.
                Assert.Equal(new[] { "打开串口失败" }, d.Boxes);
                Assert.Equal("打开", d.Get<Button>("btnComOpen").Text);
            }
        }

        [Fact]
        public void J3_UpgradeSendsTheWholeFile()
        {
            string bin = Path.Combine(TempDir(), "app.bin");
            byte[] image = new byte[3000];
            new Random(7).NextBytes(image);
            File.WriteAllBytes(bin, image);
            string firmware = Environment.GetEnvironmentVariable("LORA_FIRMWARE");
            File.Delete(firmware);

            using (FormDriver d = new FormDriver())
            {
                d.OpenPort();
                d.Get<TextBox>("text_soft_path").Text = bin;
                d.Click("btn_soft_start_Click");
                Label status = d.Get<Label>("label_soft_status");
                // Waits up to 30 seconds for the status to leave its in-progress text. The next
                // assert then requires the success text, so a failure status fails there instead
                // of timing out.
                Assert.True(FormDriver.Pump(() => status.Text != "升级中...", 30000));

                Assert.Equal("升级完成", status.Text);
                // Byte-for-byte equality checks every frame's offset and content, not just the
                // total length.
                Assert.Equal(image, File.ReadAllBytes(firmware));
            }
        }

        [Fact]
        public void J4_TestConfigurationSavesNumberedSettings()
        {
            using (FormDriver d = new FormDriver())
            {
                d.OpenPort();
                // Test number 7 appears as the last byte of both DEVEUI and DEVADDR below.
                d.Get<TextBox>("tb_test_no").Text = "7";
                d.Click("btn_cfg_th_pm_test_Click");
                d.WaitForBoot();

                Assert.Empty(d.Boxes);
                // NodeState holds the saved flash, so these are the values that survive the reset,
                // not only those that were set.
                var state = FormDriver.NodeState();
                Assert.Equal("22:20:03:01:22:00:00:07", state["DEVEUI"]);
                Assert.Equal("22:00:00:07", state["DEVADDR"]);
                Assert.Equal("F", state["SENSOR"]);
                Assert.Equal("ADV", state["FREQMODE"]);
                Assert.Equal("1", state["ADR"]);
                Assert.Equal("3000", state["RX1DL"]);
                Assert.Equal("3", state["CHGROUP"]);
            }
        }

        [Fact]
        public void J5_FactoryConfigurationSavesFixedSettings()
        {
            using (FormDriver d = new FormDriver())
            {
                d.OpenPort();
                // State is read right after the click with no wait, so this test relies on the
                // handler finishing its exchanges before it returns.
                d.Click("btn_cfg_th_co_Click");

                Assert.Empty(d.Boxes);
                var state = FormDriver.NodeState();
                Assert.Equal("23:20:03:01:23:00:00:01", state["DEVEUI"]);
                Assert.Equal("23:00:00:01", state["DEVADDR"]);
                Assert.Equal("13", state["SENSOR"]);
            }
        }

        [Fact]
        public void J6_AddressIsWrittenAndRecordedOnce()
        {
            string oldDir = Environment.CurrentDirectory;
            // The address workbook is opened by a relative name, so the test works inside a fresh
            // directory and restores the old one in finally.
            Environment.CurrentDirectory = TempDir();
            try
            {
                using (FormDriver d = new FormDriver())
                {
                    d.OpenPort();
                    d.Get<CheckBox>("cb_full_save").Checked = true;
                    TextBox addr = d.Get<TextBox>("tb_dev_fulladdr");
                    Label status = d.Get<Label>("lb_full_status");

                    addr.Text = "1A2B3C4D";
                    d.Click("btn_wr_fulladdr_Click");
                    Assert.Equal("写入成功", status.Text);
                    Assert.Equal(0x1A2B3C4D.ToString(), FormDriver.NodeState()["DEVADDR2"]);

                    addr.Text = "C0FFEE";
                    // Pressing Enter in the address box takes the same write path as the button;
                    // six hex digits are accepted.
                    d.Call("tb_dev_fulladdr_KeyPress", addr, new KeyPressEventArgs('\r'));
                    Assert.Equal("写入成功", status.Text);

                    addr.Text = "1A2B3C4D";
                    d.Click("btn_wr_fulladdr_Click");
                    // Repeating an address already written today gives the duplicate status; the
                    // workbook check at the end shows it is not added twice.
                    Assert.Equal("地址重复", status.Text);
                    // Even the duplicate case ends with the node's reset, so BOOT is awaited
                    // before the next write.
                    d.WaitForBoot();

                    addr.Text = "123456789";
                    d.Click("btn_wr_fulladdr_Click");
                    addr.Text = "";
                    d.Click("btn_wr_fulladdr_Click");
                    // Nine hex digits exceed a 32-bit address, and empty text is refused. Both
                    // report through message boxes, in this order.
                    Assert.Equal(new[] { "地址格式错误", "地址不能为空" }, d.Boxes);
                }

                string file = "ADDR_" + DateTime.Now.ToString("yyyy-MM-dd") + ".xlsx";
                var rows = MiniExcel.Query(file).Cast<System.Collections.Generic.IDictionary<string, object>>()
                    .Select(r => Convert.ToString(r["A"]));
                // The header cell comes first, then each address once, in write order. The
                // duplicate and the refused inputs add no rows.
                Assert.Equal(new[] { "设备地址", "1A2B3C4D", "C0FFEE" }, rows);
            }
            finally
            {
                Environment.CurrentDirectory = oldDir;
            }
        }

        [Fact]
        public void J7_UpdateCheckDownloadsAndAsksOnce()
        {
            string dir = TempDir() + Path.DirectorySeparatorChar;
            // A local version code of 1 is below the server's, so the check finds an update.
            File.WriteAllText(dir + "config.ini", "[VERSION]\nUpgradeVerCode=1\n");
            // mRunDir is static and is set before the form is built. Passing false leaves
            // timerCheckVer running.
            FormDriver.SetStatic("mRunDir", dir);
            using (FormDriver d = new FormDriver(false))
            {
                /* an updater that could not be fetched is not recorded as fetched */
                string url = d.Get<string>("mUpgradeExeUrl");
                // A missing path makes the updater download fail. The local code must stay 1, so
                // the failed fetch is not counted as done.
                FormDriver.SetStatic("mUpgradeExeUrl", url + "none/");
                d.Call("timerCheckVer_Tick", null, EventArgs.Empty);
                Assert.Contains("UpgradeVerCode=1", File.ReadAllText(dir + "config.ini"));
                FormDriver.SetStatic("mUpgradeExeUrl", url);
                d.Call("timerCheckVer_Tick", null, EventArgs.Empty);

                // A successful tick leaves the server's config beside the local one as
                // config_.ini, raises the local code to 2 and puts upgrade.exe in the run
                // directory.
                Assert.True(File.Exists(dir + "config_.ini"));
                string ini = File.ReadAllText(dir + "config.ini");
                Assert.Contains("UpgradeVerCode=2", ini);
                Assert.Contains("UpgradeVerName=2.0", ini);
                Assert.True(File.Exists(dir + "upgrade.exe"));
                // Exactly one prompt is shown, and it carries the new version's notes.
                Assert.Single(d.Boxes);
                Assert.StartsWith("发现新版本，是否立即升级？", d.Boxes[0]);
                Assert.Contains("数据导出支持PM10", d.Boxes[0]);

                /* later checks ask no more; a missing config.ini is the server's copy */
                File.Delete(dir + "config.ini");
                // With config.ini gone, the tick must rebuild it as a copy of config_.ini without
                // prompting again.
                d.Call("timerCheckVer_Tick", null, EventArgs.Empty);
                Assert.Single(d.Boxes);
                Assert.Equal(File.ReadAllText(dir + "config_.ini"), File.ReadAllText(dir + "config.ini"));
                // The timer was left running for this test, so it is stopped here before the form
                // is disposed.
                d.Get<Timer>("timerCheckVer").Stop();
            }
        }

        [Fact]
        public void J8_ExportWritesEveryRecord()
        {
            string txt = Path.Combine(TempDir(), "data.txt");
            using (FormDriver d = new FormDriver())
            {
                d.OpenPort();
                d.Click("btn_cfg_th_pm_Click");
                d.Get<TextBox>("text_data_path").Text = txt;
                d.Click("btn_data_start_Click");
                Label status = d.Get<Label>("data_status");
                Assert.True(FormDriver.Pump(() => status.Text == "导出完成", 30000));
                Assert.Equal("12", d.Get<Label>("data_total").Text);
            }

            // Rebuilds the export format: local time as yyyy-MM-dd HH:mm:ss, then each stored
            // value divided by 10 with one decimal, tab-separated. For example, 253 becomes 25.3.
            string[] expected = File.ReadAllLines(Environment.GetEnvironmentVariable("LORA_RECORDS"))
                .Select(l => l.Split(' ').Select(long.Parse).ToArray())
                .Select(r => DateTimeOffset.FromUnixTimeSeconds(r[0]).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss")
                    + string.Concat(r.Skip(1).Select(v => "\t" + (v / 10.0).ToString("f1"))))
                .ToArray();
            string[] lines = File.ReadAllLines(txt);
            Assert.Equal("时间               \t温度\t湿度\t含氧量\tPM2.5\tPM10", lines[0]);
            // Skip(1) drops the header, so every remaining line must match a record, in file
            // order.
            Assert.Equal(expected, lines.Skip(1));
        }

        [Fact]
        public void J9_FactoryTestsLogTheNodesReplies()
        {
            using (FormDriver d = new FormDriver())
            {
                d.OpenPort();
                TextBox log = d.Get<TextBox>("test_log");
                string[] tests = { "led", "lcd", "beeper", "sensor", "flash", "lora" };
                foreach (string test in tests)
                {
                    // Each handler name maps to a factory test whose reply reads +FTY<NAME>:PASS.
                    // The reply text doubles as the assert message, so a failure names the test.
                    d.Click("btn_test_" + test + "_Click");
                    string reply = "+FTY" + test.ToUpper() + ":PASS";
                    Assert.True(FormDriver.Pump(() => log.Text.Contains(reply), 3000), reply);
                }

                d.Click("btn_test_rtc_Click");
                Assert.True(FormDriver.Pump(() => log.Text.Contains("+FTYRTC:"), 3000));
                // The 19 characters after the 8-character prefix are the clock, in yyyy-MM-dd
                // HH:mm:ss form.
                string clock = log.Text.Substring(log.Text.IndexOf("+FTYRTC:") + 8, 19);
                Assert.InRange((DateTime.Now - DateTime.Parse(clock)).TotalSeconds, -1, 5);

                d.Click("btn_test_clean_Click");
                // Clearing empties the log box completely.
                Assert.Equal("", log.Text);
            }
        }
    }
}
