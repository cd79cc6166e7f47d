/*
 * Runs a single Windows Forms window that drives a LoRa device over a serial port using AT text
 * commands. It offers firmware upgrade, export of stored sensor records, factory tests, factory
 * configuration, and writing of a device address. Firmware upgrade and data export each run on
 * their own background thread. Both threads share mUart with the UI thread and clear mAppendLog
 * while they run, so device replies go to the thread instead of the test log. Every action that
 * talks to the device first requires the port to be opened with btnComOpen. A timer also downloads
 * a remote config.ini, compares version codes, and can hand over to upgrade.exe.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using DevExpress.XtraEditors;

namespace LoRaTool
{
    /// <summary>
    /// One form holds all device state. Worker threads never touch controls directly: they report
    /// through SoftUpdateProcessInfo, DataUpdateProcessInfo and Test_AppendLog, and each of these
    /// re-posts itself to the UI thread with BeginInvoke.
    /// </summary>
    public class LoRaTool : XtraForm
    {
        /// <summary>
        /// The working directory at startup, with a trailing separator. Every downloaded file, the
        /// local ini and upgrade.exe are resolved against it, so starting the tool from another
        /// directory changes where they are looked for.
        /// </summary>
        private static string mRunDir = System.Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar;
        /// <summary>
        /// Base location from which upgrade.exe is downloaded when the remote UpgradeVerCode is
        /// higher than the local one.
        /// </summary>
        private static string mUpgradeExeUrl = "http://updates.example/pcTools/upgrade/";
        /// <summary>
        /// Base location that is passed to upgrade.exe as the first field of its argument, and from
        /// which the remote ini is downloaded on each version check.
        /// </summary>
        private static string mAppUrl = "http://updates.example/pcTools/LoRaTH/";
        private static string mUpgradeName = "upgrade.exe";
        private static string mAppName = "LoRaTool.exe";
        /// <summary>
        /// Local ini that records which upgrade.exe version is already present.
        /// </summary>
        private static string mIniName = "config.ini";
        /// <summary>
        /// Remote ini, downloaded fresh on each check and only read here, except when it seeds a
        /// missing local ini.
        /// </summary>
        private static string mIniName_ = "config_.ini";
        /// <summary>
        /// Ten minutes, in milliseconds. After the first check the timer is switched to this
        /// interval. The changed interval also marks every later tick as a background check that
        /// never prompts the user.
        /// </summary>
        private static int TIMER_INTERVAL = 10 * 60 * 1000;
        /// <summary>
        /// Column headers for one sensor record. The array length (7) sizes dispData in
        /// DataWorkThread. Index 0 is the timestamp, and indexes 1–6 line up with sensorType bits
        /// 0–5.
        /// </summary>
        private static string[] mRecordHead = { "时间", "温度", "湿度", "含氧量", "PM2.5", "PM10", "TVOC" };
        /// <summary>
        /// Single-column header used when a new ADDR_&lt;date&gt;.xlsx workbook is created by
        /// write_full_address.
        /// </summary>
        private static string[] mAddressHead = { "设备地址"};

        /// <summary>
        /// Lets Test_AppendLog re-post itself to the UI thread when called from the serial receive
        /// thread.
        /// </summary>
        public delegate void AppendLogDelegate(string log);

        private wyExcel.Excel mExcelObj = null;
        private wyCommon.Common mCommon = null;  /* 通用接口 */
        private talraTo.Uart mUart = null;        /* UART接口 */


        /// <summary>
        /// Signature used to marshal firmware progress from SoftWorkThread back onto the UI thread.
        /// </summary>
        private delegate void SoftUpdateUIDelegate(int appSize, int appOffset, bool isEnd);
        /// <summary>
        /// Signature used to marshal the export record count from DataWorkThread back onto the UI
        /// thread.
        /// </summary>
        private delegate void DataUpdateUIDelegate(int dataTotal, bool isEnd);
        
        private System.Media.SoundPlayer mPlayer = new System.Media.SoundPlayer();
        /// <summary>
        /// Shared between btn_soft_start_Click, which opens the file and resets offset and
        /// failCount, and SoftWorkThread, which advances offset and closes the file.
        /// </summary>
        private AppInfo_st mSoftAppInfo = new AppInfo_st();
        /// <summary>
        /// Size of the record area preallocated in DataWorkThread: 10 records of 12 bytes, matching
        /// the ",10" page size of AT+READDATA.
        /// </summary>
        private const int SENSOR_DATA_BUF_LEN = 120;  /* 传感器数据缓冲区长度 */
        /// <summary>
        /// One record is 4 + 2*4 = 12 bytes: a 32-bit timestamp followed by four 16-bit values.
        /// </summary>
        private const int SENSOR_DATA_SIZE = sizeof(uint) + sizeof(short) * 4;  /* 传感器数据长度 */


        /// <summary>
        /// While false, Test_AppendLog drops incoming text. Each worker thread clears it on entry
        /// and sets it again at its end, so replies it is parsing do not also appear in the test
        /// log.
        /// </summary>
        bool mAppendLog = true;
        wyProfile.Profile mProfile = new wyProfile.Profile();
        /// <summary>
        /// Receives mRunDir, so its downloads land in the same directory the version check reads
        /// from.
        /// </summary>
        wyUpgrade.Upgrade mUpgrade = new wyUpgrade.Upgrade(mRunDir);

        /// <summary>
        /// Created fresh on each upgrade start. A second start is prevented only by
        /// SoftUpdateWidgetState disabling the button.
        /// </summary>
        System.Threading.Thread mSoftWorkThread = null;
        /// <summary>
        /// Created fresh on each export start. A second start is prevented only by
        /// DataUpdateWidgetState disabling the button.
        /// </summary>
        System.Threading.Thread mDataWorkThread = null;

        private const string TITLE_NAME = "LoRa辅助工具  V";

        /// <summary>
        /// Compared against AppVerCode in the remote ini. Only a strictly larger remote value
        /// offers an upgrade.
        /// </summary>
        private const int SW_VER_CODE = 3;
        private const string SW_VER_NAME = "1.3";

        private const string INI_VER_SECTION = "VERSION";
        private const string APP_VERCODE_KEY = "AppVerCode";
        private const string APP_UPDATES = "Updates";
        private const string UPGRADE_VERCODE_KEY = "UpgradeVerCode";
        private const string UPGRADE_VERNAME_KEY = "UpgradeVerName";

        /********************
        *    数据报定义     *
        *********************/
        private const int PACKET_HEAD_LEN = 8;          /* 数据包头字段长度 */
        /// <summary>
        /// Most firmware bytes carried per packet. txBuf adds the 8-byte head and 12 more bytes to
        /// this.
        /// </summary>
        private const int PACKET_DATA_LEN = 512;        /* 数据包内容长度 */
        /// <summary>
        /// Opened by btn_data_start_Click and closed and disposed by DataWorkThread when the export
        /// loop ends.
        /// </summary>
        private System.IO.FileStream mFS = null;
        private System.IO.StreamWriter mSwFd = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timerCheckVer;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comNo;
        private DevExpress.XtraBars.Navigation.TabPane tabPane1;
        private DevExpress.XtraBars.Navigation.TabNavigationPage data_export;
        private DevExpress.XtraBars.Navigation.TabNavigationPage upgrade;
        private DevExpress.XtraBars.Navigation.TabNavigationPage sensor;
        private DevExpress.XtraEditors.TextEdit text_soft_path;
        private DevExpress.XtraEditors.SimpleButton btn_soft_start;
        private DevExpress.XtraEditors.SimpleButton btn_soft_select;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl label_soft_size;
        private DevExpress.XtraEditors.ProgressBarControl progress_soft;
        private DevExpress.XtraEditors.LabelControl soft_end_time;
        private DevExpress.XtraEditors.LabelControl soft_start_time;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl label_soft_status;
        private DevExpress.XtraEditors.SimpleButton btnComOpen;
        private System.Windows.Forms.Label com_status;
        private DevExpress.XtraEditors.LabelControl data_status;
        private DevExpress.XtraEditors.LabelControl data_end_time;
        private DevExpress.XtraEditors.LabelControl data_start_time;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl data_total;
        private DevExpress.XtraEditors.TextEdit text_data_path;
        private DevExpress.XtraEditors.SimpleButton btn_data_start;
        private DevExpress.XtraEditors.SimpleButton btn_data_select;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraBars.Navigation.TabNavigationPage factory;
        private DevExpress.XtraEditors.SimpleButton btn_test_lora;
        private DevExpress.XtraEditors.SimpleButton btn_test_rtc;
        private DevExpress.XtraEditors.SimpleButton btn_test_flash;
        private DevExpress.XtraEditors.SimpleButton btn_test_sensor;
        private DevExpress.XtraEditors.SimpleButton btn_test_beeper;
        private DevExpress.XtraEditors.SimpleButton btn_test_lcd;
        private DevExpress.XtraEditors.SimpleButton btn_test_led;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox test_log;
        private DevExpress.XtraEditors.SimpleButton btn_test_clean;
        private DevExpress.XtraBars.Navigation.TabNavigationPage config;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.SimpleButton btn_cfg_th;
        private DevExpress.XtraEditors.SimpleButton btn_cfg_th_co;
        private DevExpress.XtraEditors.SimpleButton btn_cfg_th_pm;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.SimpleButton btn_cfg_th_co_test;
        private DevExpress.XtraEditors.SimpleButton btn_cfg_th_pm_test;
        private DevExpress.XtraEditors.SimpleButton btn_cfg_th_test;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox tb_dev_fulladdr;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.SimpleButton btn_wr_fulladdr;
        private System.Windows.Forms.Label lb_full_status;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tb_test_no;
        private System.Windows.Forms.CheckBox cb_full_save;
        private System.Windows.Forms.RadioButton rb_th;
        private System.Windows.Forms.RadioButton rb_pm;
        private System.Windows.Forms.RadioButton rb_co;
        private DevExpress.XtraBars.Navigation.TabNavigationPage report;
        private System.Windows.Forms.CheckBox cb_report_led;
        private System.Windows.Forms.CheckBox cb_report_key;
        private System.Windows.Forms.CheckBox cb_report_shell;
        private System.Windows.Forms.CheckBox cb_report_beep;
        private System.Windows.Forms.CheckBox cb_report_lcd;
        private System.Windows.Forms.CheckBox cb_report_rssi;
        private System.Windows.Forms.CheckBox cb_report_temp;
        private System.Windows.Forms.CheckBox cb_report_humi;
        private System.Windows.Forms.CheckBox cb_report_o2;
        private System.Windows.Forms.CheckBox cb_report_pm2_5;
        private System.Windows.Forms.CheckBox cb_report_pm10;
        private System.Windows.Forms.CheckBox cb_report_co;
        private System.Windows.Forms.RadioButton shell_ng;
        private System.Windows.Forms.RadioButton shell_pass;
        private System.Windows.Forms.RadioButton key_pass;
        private System.Windows.Forms.RadioButton key_ng;

        /// <summary>
        /// Adds an extended window style that makes Windows paint the form and its child controls
        /// together, which reduces flicker on redraw.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;  // WS_EX_COMPOSITED
                return cp;
            }
        }
        
        /// <summary>
        /// Sets up double buffering before the controls exist. After InitializeComponent it wires
        /// mUart to serialPort1 with UartRecvCallBack as the receive callback, fills the port list,
        /// and creates the Excel helper used by write_full_address.
        /// </summary>
        public LoRaTool()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);   
            this.UpdateStyles();  
            
            InitializeComponent();
            this.Text = TITLE_NAME + SW_VER_NAME;
            mCommon = new wyCommon.Common();
            mUart  = new talraTo.Uart(serialPort1, UartRecvCallBack);   
            mUart.Refresh(comNo);

            mExcelObj = new wyExcel.Excel();

            // A relative path, so the sound file is looked for relative to the working directory.
            mPlayer.SoundLocation = "save.wav";
   
        }

        /// <summary>
        /// A user close is cancelled and replaced by ApplicationExit. Closes for other reasons fall
        /// through to normal form shutdown.
        /// </summary>
        private void LoRaTool_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)  //保证关闭主窗口的话关闭这个程序
            {
                e.Cancel = true;
                ApplicationExit();
            }
        }

        /// <summary>
        /// Environment.Exit(0) terminates the process right after Application.Exit, so nothing
        /// after this call runs. It also ends any running upgrade or export mid-transfer.
        /// </summary>
        public void ApplicationExit()
        {
            Dispose(true);
            Application.Exit();
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Writes a NUL at recvLen to end the text, decodes it with the system default code page,
        /// and strips the NULs before logging. When a worker thread owns the port, Test_AppendLog
        /// discards the result.
        /// </summary>
        private void UartRecvCallBack(byte[] recvData, int  recvLen)
        {
            recvData[recvLen] = 0;
            Test_AppendLog(Encoding.Default.GetString(recvData).Trim('\0')); 
        }

        /// <summary>
        /// SerialPort raises DataReceived on a secondary thread, not the UI thread. Anything it
        /// triggers that touches controls must marshal, as Test_AppendLog does.
        /// </summary>
        private void serialPort1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            mUart.Receive(); 
        }

        /// <summary>
        /// Runs the same mUart.Refresh call as the constructor each time the list drops down, so
        /// the choices reflect the ports present at that moment.
        /// </summary>
        private void comNo_DropDown(object sender, EventArgs e)
        {
            mUart.Refresh(comNo);
        }

        /// <summary>
        /// Toggles the port. com_status is red while the port is open and black when it is closed,
        /// and the port list is locked while open so the selection cannot change under an open
        /// port.
        /// </summary>
        private void btnComOpen_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen())
            {
                mUart.Close();
                com_status.BackColor = Color.Black;
                btnComOpen.Text = "打开";
                comNo.Enabled = true;
            }
            else
            {
                if(false == mUart.Open(comNo.Text))
                {
                   MessageBox.Show("打开串口失败", "提示");
                }
                else
                {
                    com_status.BackColor = Color.Red;
                    btnComOpen.Text = "关闭";
                    comNo.Enabled = false;
                }
            }
        }

        /*******************
        *    升级应用      *
        *******************/
        private void StartUpgradeProcess()
        {
            // Builds one argument: base location, application file name, local ini and remote ini,
            // joined by '|'. It is passed to upgrade.exe as a single command-line argument, and
            // this process exits right after launching it.
            string appPath = String.Concat(mAppUrl, "|", mAppName, "|", mIniName, "|", mIniName_);

            if (System.IO.File.Exists(mRunDir + mUpgradeName))
            {
                System.Diagnostics.Process.Start(mRunDir + mUpgradeName, appPath);
                ApplicationExit();
            }
            else
            {
                MessageBox.Show("升级文件缺失，无法完成版本升级。", "提示"
                    ,MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
            }
        }

        /// <summary>
        /// The timer is stopped for the whole check so the blocking downloads and the modal
        /// question cannot re-enter. The first tick comes 3000 ms after start (designer setting),
        /// and later ticks come every TIMER_INTERVAL. If the remote ini download fails, the tick
        /// only reschedules the timer.
        /// </summary>
        private void timerCheckVer_Tick(object sender, EventArgs e)
        {
            timerCheckVer.Stop();

            if (mUpgrade.Upgrade_Download(mAppUrl, mIniName, mIniName_))
            {
                // With no local ini, the remote copy becomes the local one. Both then hold the
                // same UpgradeVerCode, so the comparison below does not download upgrade.exe on
                // this tick.
                if (System.IO.File.Exists(mRunDir + mIniName) == false)
                {
                    System.IO.File.Copy(mRunDir + mIniName_, mRunDir + mIniName, true);
                }

                int localVerCode, remoteVerCode;
                bool ret;

                localVerCode = mProfile.ReadIntValue(INI_VER_SECTION, UPGRADE_VERCODE_KEY, mRunDir + mIniName);
                remoteVerCode = mProfile.ReadIntValue(INI_VER_SECTION, UPGRADE_VERCODE_KEY, mRunDir + mIniName_);
                // Example: local UpgradeVerCode 2 and remote 3 means upgrade.exe is downloaded
                // again.
                if (localVerCode < remoteVerCode)
                {
                    ret = mUpgrade.Upgrade_Download(mUpgradeExeUrl, mUpgradeName, mUpgradeName);
                    if (ret)
                    {
                        // The new code and name are recorded only after the download succeeded, so
                        // a failed download is retried on the next tick.
                        mProfile.WriteIntValue(INI_VER_SECTION, UPGRADE_VERCODE_KEY, remoteVerCode, mRunDir + mIniName);
                        mProfile.WriteStringValue(INI_VER_SECTION, UPGRADE_VERNAME_KEY,
                            mProfile.ReadStringValue(INI_VER_SECTION, UPGRADE_VERNAME_KEY, mRunDir + mIniName_), mRunDir + mIniName);
                    }
                }

                localVerCode = SW_VER_CODE;
                remoteVerCode = mProfile.ReadIntValue(INI_VER_SECTION, APP_VERCODE_KEY, mRunDir + mIniName_);
                // Example: remote AppVerCode 4 against SW_VER_CODE 3 offers the upgrade. An equal
                // or lower remote code offers nothing.
                if (localVerCode < remoteVerCode)
                {
                    if (timerCheckVer.Interval != TIMER_INTERVAL)
                    {
                        string strNotice = mProfile.ReadStringValue(INI_VER_SECTION, APP_UPDATES, mRunDir + mIniName_);
                        if (DialogResult.Yes == MessageBox.Show("发现新版本，是否立即升级？\r\n更新点:\r\n" + strNotice,
                            "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        { 
                            StartUpgradeProcess();
                        }
                    }
                }
            }

            // Changes the interval from here on and restarts the timer, whatever the check found.
            timerCheckVer.Interval = TIMER_INTERVAL;
            timerCheckVer.Start();
        }

        /// <summary>
        /// Opens the chosen .bin only to show its length as "0/&lt;length&gt;" and store its path.
        /// btn_soft_start_Click opens it again when the upgrade starts.
        /// </summary>
        private void btn_soft_select_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();  
            fileDialog.InitialDirectory = System.Environment.CurrentDirectory + "\\";  
            fileDialog.Filter = "程序文件|*.bin";         // 文件类型为bin
            fileDialog.RestoreDirectory = true;     // 重复上次打开的目录   
             
            fileDialog.FilterIndex = 1;  
            if (fileDialog.ShowDialog() == DialogResult.OK)  
            {  
                FileStream fs = (FileStream)System.IO.File.OpenRead(fileDialog.FileName);  
                text_soft_path.Text = "";  
                if (fs != null)  
                {  
                    label_soft_size.Text = "0/" + fs.Length.ToString();  
                    text_soft_path.Text = fileDialog.FileName;  
                }  
            }  
        }

        /// <summary>
        /// Checks the port and path, opens the file into mSoftAppInfo.fs, sizes the progress bar to
        /// the file length, and locks the widgets. It then resets offset and failCount before
        /// starting the worker, which relies on those values.
        /// </summary>
        private void btn_soft_start_Click(object sender, EventArgs e)
        {
            if (false == mUart.IsOpen())
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            if (text_soft_path.Text == "")
            {
                MessageBox.Show("请先选择程序文件", "提示");
                return;
            }

            long tempFileSize;
            
            if ((mSoftAppInfo.fs = (FileStream)System.IO.File.OpenRead(text_soft_path.Text)) != null)
            {
                tempFileSize = mSoftAppInfo.fs.Length;
                label_soft_size.Text = "0/" + tempFileSize.ToString();
                progress_soft.Position = 0;
                progress_soft.Properties.Minimum = 0;
                // The progress range is in bytes, so Position can be set directly to the byte
                // offset the device reports.
                progress_soft.Properties.Maximum = (int)tempFileSize;
            }
            else
            {
                MessageBox.Show("程序文件读取异常,无法升级", "提示"); 
                return;
            }


            this.SoftUpdateWidgetState(false);
            label_soft_status.Text = "升级中...";

            mSoftAppInfo.fileSize = (UInt32)mSoftAppInfo.fs.Length;
            mSoftAppInfo.offset = 0;
            mSoftAppInfo.failCount = 0;

            // A background thread does not keep the process alive, so closing the window ends a
            // running upgrade.
            mSoftWorkThread = new Thread(SoftWorkThread);
            mSoftWorkThread.IsBackground = true;
            mSoftWorkThread.Start();

            soft_start_time.Text = System.DateTime.Now.ToString("HH:mm:ss");
            soft_end_time.Text = "";
        }

        /// <summary>   
        /// 配置参数窗口状态   
        /// </summary>      
        private void SoftUpdateWidgetState(bool enable)
        {
            btnComOpen.Enabled = enable;
            btn_soft_select.Enabled = enable;
            btn_soft_start.Enabled = enable;
            text_soft_path.Enabled = enable;
        }

        /// <summary>
        /// BeginInvoke posts the update without waiting, so the worker thread keeps going. The
        /// final call decides success by appOffset &gt;= appSize. Example: size 1300 with offset
        /// 1300 shows 升级完成, while stopping at offset 1024 after failures shows 升级失败.
        /// </summary>
        private void SoftUpdateProcessInfo(int appSize, int appOffset, bool isEnd)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SoftUpdateUIDelegate(this.SoftUpdateProcessInfo), new Object [] { appSize, appOffset, isEnd });
                return;
            }

            if (isEnd)
            {
                soft_end_time.Text = System.DateTime.Now.ToString("HH:mm:ss");
                SoftUpdateWidgetState(true);
                label_soft_size.Text = "0";
                progress_soft.Position = 0;
                if (appOffset >= appSize)
                {
                    label_soft_status.Text = "升级完成";
                }
                else
                {
                    label_soft_status.Text = "升级失败";
                }
            }
            else
            {
                label_soft_size.Text = appOffset.ToString() + "/" + appSize.ToString();
                progress_soft.Position = appOffset;
            }
        }

        /// <summary>
        /// Works in two phases. First it sends AT+RST every round until a reply contains
        /// "\r\nBOOT\r\n". Then it sends the chunk at mSoftAppInfo.offset and takes the next offset
        /// from the device's reply. The loop ends when offset reaches fileSize, or after 10
        /// failures in a row (timeouts or CRC mismatches). Example: a 1300-byte file goes out as
        /// chunks at 0, 512 and 1024 of 512, 512 and 276 bytes, provided the device reports 512,
        /// 1024 and 1300.
        /// </summary>
        private void SoftWorkThread()
        {
            TX_INFO_ST txInfo = new TX_INFO_ST();
            RX_INFO_ST rxInfo = new RX_INFO_ST();
            // 8 + 512 + 12 = 532 bytes. The same buffer also receives each reply, which is safe
            // because the next packet is rebuilt from the file.
            byte[] txBuf = new byte[PACKET_HEAD_LEN + PACKET_DATA_LEN + 12];
            bool bootFlag = false;

            txInfo.data = new byte[PACKET_DATA_LEN];

            mAppendLog = false;
            while (true)
            {
                if (false == bootFlag)
                {
                    mUart.Send("AT+RST\r\n");
                }
                else  if (mSoftAppInfo.offset < mSoftAppInfo.fileSize)
                {
                    // Seeks on every packet because the offset comes from the device. If it
                    // repeats an offset, the same chunk is read and sent again.
                    mSoftAppInfo.fs.Seek(mSoftAppInfo.offset, System.IO.SeekOrigin.Begin);
                    //准备数据包
                    txInfo.tag1 = 0xAA;  //标识符
                    txInfo.tag2 = 0x55;
                    txInfo.tag3 = 0xA5;
                    txInfo.tag4 = 0x5A;
                    txInfo.ver = 1;
                    txInfo.errCode = 0;
                    // Read returns fewer than 512 bytes on the last chunk, and curSize carries
                    // that count. The unused end of data keeps whatever the previous chunk left
                    // there.
                    txInfo.curSize = (UInt16)mSoftAppInfo.fs.Read(txInfo.data, 0, PACKET_DATA_LEN);
                    txInfo.totalSize = mSoftAppInfo.fileSize;
                    txInfo.offset = mSoftAppInfo.offset;

                    int txLen = mCommon.COM_StructToBytes(txInfo, txBuf);
                    // The CRC starts after the 8-byte head, and its length is reduced by the
                    // unused part of the data area. For a 276-byte last chunk it covers 236 bytes
                    // less than for a full chunk.
                    UInt16 crc = mCommon.COM_Crc16(txBuf, PACKET_HEAD_LEN, txLen - PACKET_DATA_LEN + txInfo.curSize);
                    // The CRC is written little-endian into head bytes 6 and 7 after
                    // serialization, so it replaces whatever the struct had in those bytes.
                    txBuf[6] = (byte)(crc & 0xFF);
                    txBuf[7] = (byte)((crc >> 8) & 0xFF);

                    //发送数据包
                    mUart.Send(txBuf, txLen);
                }
                else
                {
                    break;
                }

                // Waits up to 1000 ms for a reply. A false result counts as one failure in the
                // else branch below.
                if (mUart.WaitSem(1000))
                {
                    if (false == bootFlag)
                    {
                        string strRecv = mUart.GetRecvDataString();
                        // Any reply resets failCount, but only this exact marker moves on to
                        // sending data. Other replies keep the reset loop going.
                        if (strRecv.Contains("\r\nBOOT\r\n"))
                        {
                            bootFlag = true;
                        }
                        mSoftAppInfo.failCount = 0;
                    }
                    else
                    {
                        //解析数据包
                        int rxLen = mUart.GetRecvData(ref txBuf, txBuf.Length);
                        mUart.CleanRecv();
                        // Parses the reply in place, then checks a CRC computed from byte 8 over
                        // rxLen bytes against the crc field the device sent.
                        rxInfo = (RX_INFO_ST)mCommon.COM_BytesToStruct(txBuf, 0, rxLen, typeof(RX_INFO_ST));
                        UInt16 crc = mCommon.COM_Crc16(txBuf, PACKET_HEAD_LEN, rxLen);
                        if (crc == rxInfo.crc)
                        {
                            // Success adopts the device's offset instead of adding the chunk size,
                            // so the device decides whether to move ahead or repeat.
                            mSoftAppInfo.offset = rxInfo.offset;
                            SoftUpdateProcessInfo((int)mSoftAppInfo.fileSize, (int)mSoftAppInfo.offset, false);
                            mSoftAppInfo.failCount = 0;
                        }
                        else
                        {
                            mSoftAppInfo.failCount++;
                            // Ten consecutive bad replies or timeouts end the loop. That is at
                            // least about 10 s when every wait times out.
                            if (mSoftAppInfo.failCount >= 10)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    mSoftAppInfo.failCount++;
                    if (mSoftAppInfo.failCount >= 10)
                    {
                        break;
                    }
                }
 
            }

            //文件升级结束
            mSoftAppInfo.fs.Close();
            // Reports the final offset against the file size. SoftUpdateProcessInfo turns that
            // into the success or failure text.
            SoftUpdateProcessInfo((int)mSoftAppInfo.fileSize, (int)mSoftAppInfo.offset, true);
            System.Media.SystemSounds.Beep.Play();
            // Turns log echo back on only after the transfer is finished.
            mAppendLog = true;
        }

        /// <summary>
        /// Locks or unlocks the controls that could change the port or the output file during an
        /// export.
        /// </summary>
        private void DataUpdateWidgetState(bool enable)
        {
            btnComOpen.Enabled = enable;
            btn_data_select.Enabled = enable;
            btn_data_start.Enabled = enable;
            text_data_path.Enabled = enable;
        }

        /// <summary>
        /// Only picks the output path and resets the count display. The file is created when the
        /// export starts.
        /// </summary>
        private void btn_data_select_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();  
            fileDialog.InitialDirectory = System.Environment.CurrentDirectory + "\\";  
            fileDialog.Filter = "文件|*.txt";
            fileDialog.DefaultExt = ".txt";
            fileDialog.DereferenceLinks = false;
            fileDialog.Title = "保存文件";
            fileDialog.RestoreDirectory = true;     // 重复上次打开的目录      
            if (fileDialog.ShowDialog() == DialogResult.OK)  
            {  
                text_data_path.Text = fileDialog.FileName;
                data_total.Text = "0";
            }  
        }

        /// <summary>
        /// FileMode.Create truncates an existing file. The header names six value columns, but each
        /// row only contains the columns whose sensorType bit is set, so its fields follow those
        /// bits rather than the header.
        /// </summary>
        private void btn_data_start_Click(object sender, EventArgs e)
        {
            if (false == mUart.IsOpen())
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }
            if (text_data_path.Text == "")
            {
                MessageBox.Show("请选择保存文件", "提示");
                return;
            }

            mFS = new FileStream(text_data_path.Text, FileMode.Create, FileAccess.Write);
            mSwFd = new StreamWriter(mFS);
            mSwFd.WriteLine("时间               \t温度\t湿度\t含氧量\tPM2.5\tPM10");

            this.DataUpdateWidgetState(false);
            data_status.Text = "正在导出...";
            data_total.Text = "0";

            mDataWorkThread = new Thread(DataWorkThread);
            mDataWorkThread.IsBackground = true;
            mDataWorkThread.Start();

            data_start_time.Text = System.DateTime.Now.ToString("HH:mm:ss");
            data_end_time.Text = "";
        }

        /// <summary>
        /// The end state always shows 导出完成, whether the loop stopped on a zero-record reply or
        /// after 10 failures.
        /// </summary>
        private void DataUpdateProcessInfo(int dataTotal, bool isEnd)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DataUpdateUIDelegate(this.DataUpdateProcessInfo), new Object[] { dataTotal, isEnd });
                return;
            }

            if (isEnd)
            {
                data_end_time.Text = System.DateTime.Now.ToString("HH:mm:ss");
                DataUpdateWidgetState(true);
                data_status.Text = "导出完成";
            }
            else
            {
                data_total.Text = dataTotal.ToString();
            }
        }

        /// <summary>
        /// Requests records in pages of 10, starting at the number already received. Each valid
        /// reply has the frame 'D','M', checksum, record count, 4-byte little-endian sensorType,
        /// then count records of 12 bytes. A valid reply with count 0 ends the export, and so do 10
        /// consecutive failures. k serves both as the failure counter and as the value index inside
        /// a record.
        /// </summary>
        private void DataWorkThread()
        {
            DATA_RX_INFO_ST dataInfo = new DATA_RX_INFO_ST();
            byte[] rxBuf = new byte[1024];
            string[] dispData = new string[mRecordHead.Length];
            UInt32 tempRtc;
            Int16[] tempData = new short[4];
            string txtData = "";
            double dispDatad = 0f;
            int k = 0, dataTotal = 0;

            dataInfo.data = new byte[SENSOR_DATA_BUF_LEN];
            mAppendLog = false;
            while (true)
            {
                // Example: after 25 records the request is "AT+READDATA=25,10\r\n".
                mUart.Send("AT+READDATA=" + dataTotal + ",10\r\n");
             
                if (mUart.WaitSem(1000))
                {
                    int rxLen = mUart.GetRecvData(ref rxBuf, rxBuf.Length);
                    mUart.CleanRecv();

                    //滤除无效随机数
                    int rxPos = 0;
                    // Skips any bytes before the "DM" marker and shortens rxLen by that prefix. If
                    // no marker is found, the check below fails and the round counts as a failure.
                    for (rxPos = 0; rxPos < (rxLen - 1); rxPos++)
                    {
                        if (('D' == rxBuf[rxPos]) && ('M' == rxBuf[rxPos + 1]))
                        {
                            rxLen -= rxPos;
                            break;
                        }
                    }

                    //解析数据包
                    if((rxLen >= 8) && ('D' == rxBuf[rxPos]) && ('M' == rxBuf[rxPos + 1]))
                    {
                        dataInfo.chk = rxBuf[rxPos + 2];
                        dataInfo.dataNum = rxBuf[rxPos + 3];
                        // Little-endian 32-bit value. Its bits 0–5 say which of the six value
                        // columns are present in the records.
                        dataInfo.sensorType = (UInt32)rxBuf[rxPos + 4] + (UInt32)(rxBuf[rxPos + 5] << 8)
                            + (UInt32)(rxBuf[rxPos + 6] << 16) + (UInt32)(rxBuf[rxPos + 7] << 24);
                        int rxdataLen = dataInfo.dataNum * SENSOR_DATA_SIZE;
                        // The checksum covers the count byte, the 4 sensorType bytes and all
                        // record bytes. For 10 records that is 5 + 120 = 125 bytes from rxPos + 3.
                        if (dataInfo.chk == mCommon.COM_CheckSum(rxBuf, rxPos + 3, rxdataLen + 5))
                        {
                            // A valid frame with zero records means the device has nothing more to
                            // send, so the export ends normally.
                            if (0 == dataInfo.dataNum)
                            {
                                break;
                            }
                            rxPos += 8;
                            for (int i = 0; i < dataInfo.dataNum; i++)
                            {
                                // Little-endian seconds value, formatted by
                                // UnixTimeStampToDateTime as "yyyy-MM-dd HH:mm:ss".
                                tempRtc = (UInt32)rxBuf[rxPos++];
                                tempRtc |= (UInt32)rxBuf[rxPos++] << 8;
                                tempRtc |= (UInt32)rxBuf[rxPos++] << 16;
                                tempRtc |= (UInt32)rxBuf[rxPos++] << 24;

                                // Each value is a signed 16-bit little-endian number. Casting to
                                // short keeps negative readings negative.
                                tempData[0] = (short)((rxBuf[rxPos]) | (rxBuf[rxPos + 1] << 8));
                                rxPos += 2;
                                tempData[1] = (short)((rxBuf[rxPos]) | (rxBuf[rxPos + 1] << 8));
                                rxPos += 2;
                                tempData[2] = (short)((rxBuf[rxPos]) | (rxBuf[rxPos + 1] << 8));
                                rxPos += 2;
                                tempData[3] = (short)((rxBuf[rxPos]) | (rxBuf[rxPos + 1] << 8));
                                rxPos += 2;

                                k = 0;

                                //保存数据
                                dispData[0] = mCommon.UnixTimeStampToDateTime(tempRtc).ToString("yyyy-MM-dd HH:mm:ss");
                                txtData = dispData[0];

                                // Set bits take values in order from tempData. Example: sensorType
                                // 0x03 gives temperature from tempData[0] and humidity from
                                // tempData[1], and 253 is written as "25.3". Columns for clear
                                // bits get a blank and are left out of the text line.
                                for (int v = 0; v < 6; v++)
                                {
                                    if ((dataInfo.sensorType >> v & 0x01) != 0)
                                    {
                                        dispDatad = (double)tempData[k++] / 10.0f;
                                        dispData[v + 1] = dispDatad.ToString("f1");
                                        txtData += "\t" + dispData[v + 1];
                                    }
                                    else
                                    {
                                        dispData[v + 1] = " ";
                                    } 
                                }

                                mSwFd.WriteLine(txtData);

                                //更新进度
                                dataTotal++;
                            }
                            // Progress is reported once per accepted page, not per record.
                            DataUpdateProcessInfo(dataTotal, false);
                            // Resets the failure count after an accepted page, so only failures in
                            // a row end the export.
                            k = 0;
                        }
                        else
                        {
                            // A frame with a bad checksum counts as one failure, and the same
                            // start index is requested again.
                            k++;
                        }
                    } 
                    else
                    {
                        // A reply that is too short or has no "DM" marker counts as one failure.
                        k++;
                    }
                }
                else
                {
                    // No reply within 1000 ms counts as one failure.
                    k++;
                }

                // Ten failures in a row stop the export.
                if (k >= 10)
                {
                    break;
                }
            }

            // Closing the writer flushes its buffer into mFS before the stream itself is closed.
            mSwFd.Close();
            mSwFd.Dispose();
            mFS.Close();
            mFS.Dispose();

            //导出结束
            DataUpdateProcessInfo(dataTotal, true);
            // Signals the end, then turns log echo back on.
            System.Media.SystemSounds.Beep.Play();
            mAppendLog = true;
        }

        /// <summary>
        /// Clears the receive buffer, sends the command, sleeps a fixed waitMS, then reads at most
        /// 100 bytes. It succeeds only if the text contains "\r\nOK\r\n". With waitMS 0 it only
        /// sees bytes that had already arrived, which is why its result is ignored at those call
        /// sites.
        /// </summary>
        private bool send_at(string atStr, int waitMS)
        {
            bool ret = false;
            byte[] temp = new byte[100];

            mUart.CleanRecv();
            mUart.Send(atStr);
            mCommon.COM_Sleep(waitMS);
            int rxLen = mUart.GetRecvData(ref temp, temp.Length);
            string strRecv = Encoding.Default.GetString(temp, 0, rxLen).Trim('\0');
            mUart.CleanRecv();
            if (strRecv.Contains("\r\nOK\r\n"))
            {
                ret = true;
            }
 
            return ret;
        }

        /// <summary>
        /// Three AT probes whose results are ignored, then a factory restore. devType 1, 2 or 3
        /// then writes DEVEUI, DEVADDR and SENSOR, followed by the shared radio settings and SAVE,
        /// and finally a reset that is not checked. The first failing step returns false and skips
        /// the rest, including SAVE. Any other devType skips only the type-specific commands.
        /// </summary>
        private bool set_test_cfg(int devType)
        {
            bool ret = false;

            send_at("AT\r\n", 0);
            send_at("AT\r\n", 0);
            send_at("AT\r\n", 100);
            if (!send_at("AT+ROOTRESTORE\r\n", 500)) /* 参数恢复出厂配置 */
            {
                return ret;
            }

            if (1 == devType)
            {
                // tb_test_no allows one character, which becomes the last digit. Example: "5"
                // gives DEVADDR=21:00:00:05.
                if (!send_at("AT+DEVEUI=21:20:03:01:21:00:00:0" + tb_test_no.Text + "\r\n", 200))
                {
                    return ret;
                }

                if (!send_at("AT+DEVADDR=21:00:00:0" + tb_test_no.Text + "\r\n", 200))
                {
                    return ret;
                }

                if (!send_at("AT+SENSOR=3\r\n", 200))
                {
                    return ret;
                }
            }
            else if (2 == devType)
            {
                if (!send_at("AT+DEVEUI=22:20:03:01:22:00:00:0" + tb_test_no.Text + "\r\n", 200))
                {
                    return ret;
                }

                if (!send_at("AT+DEVADDR=22:00:00:0" + tb_test_no.Text + "\r\n", 200))
                {
                    return ret;
                }

                if (!send_at("AT+SENSOR=F\r\n", 200))
                {
                    return ret;
                }
            }
            else if(3 == devType)
            {
                if (!send_at("AT+DEVEUI=23:20:03:01:23:00:00:0" + tb_test_no.Text + "\r\n", 200))
                {
                    return ret;
                }

                if (!send_at("AT+DEVADDR=23:00:00:0" + tb_test_no.Text + "\r\n", 200))
                {
                    return ret;
                }

                if (!send_at("AT+SENSOR=13\r\n", 200))
                {
                    return ret;
                }
            }
            if (!send_at("AT+FREQMODE=ADV\r\n", 200))
            {
                return ret;
            }
            if (!send_at("AT+ADR=1\r\n", 200))
            {
                return ret;
            }
            if (!send_at("AT+RX1DL=3000\r\n", 200))
            {
                return ret;
            }
            if (!send_at("AT+CHGROUP=3\r\n", 200))
            {
                return ret;
            }
            if (!send_at("AT+SAVE\r\n", 200))
            {
                return ret;
            }
            // Sent with no wait, so whether the device accepted the reset is not checked.
            send_at("AT+RST\r\n", 0);

            ret = true;
            return ret;
        }

        /// <summary>
        /// Runs the whole sequence on the UI thread. The fixed waits add up to about 2.2 s (100 +
        /// 500 + 8 × 200 ms), and the window does not respond in that time.
        /// </summary>
        private void btn_cfg_th_test_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            btn_cfg_th_test.Enabled = false;
            if (set_test_cfg(1))
            {
                System.Media.SystemSounds.Beep.Play();
            }
            else
            {
                MessageBox.Show("操作异常, 请重试.", "提示");
            }
            btn_cfg_th_test.Enabled = true;
        }

        /// <summary>
        /// Same flow as the button above with devType 2. The button is disabled only for the call's
        /// duration.
        /// </summary>
        private void btn_cfg_th_pm_test_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            btn_cfg_th_pm_test.Enabled = false;
            if (set_test_cfg(2))
            {
                System.Media.SystemSounds.Beep.Play();
            }
            else
            {
                MessageBox.Show("操作异常, 请重试.", "提示");
            }
            btn_cfg_th_pm_test.Enabled = true;
        }

        /// <summary>
        /// Same flow with devType 3.
        /// </summary>
        private void btn_cfg_th_co_test_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            btn_cfg_th_co_test.Enabled = false;
            if (set_test_cfg(3))
            {
                System.Media.SystemSounds.Beep.Play();
            }
            else
            {
                MessageBox.Show("操作异常, 请重试.", "提示");
            }
            btn_cfg_th_co_test.Enabled = true;
        }

        /// <summary>
        /// Like set_test_cfg but with a fixed identity ending in 01 and no radio settings. The
        /// reset is sent only when isRst is true. Every call in this class passes devType alone, so
        /// none of them resets here.
        /// </summary>
        private bool set_default_cfg(int devType, bool isRst = false)
        {
            bool ret = false;

            send_at("AT\r\n", 0);
            send_at("AT\r\n", 0);
            send_at("AT\r\n", 100);
            if (!send_at("AT+ROOTRESTORE\r\n", 500)) /* 参数恢复出厂配置 */
            {
                return ret;
            }

            if (1 == devType)
            {
                if (!send_at("AT+DEVEUI=21:20:03:01:21:00:00:01\r\n", 200))
                {
                    return ret;
                }

                if (!send_at("AT+DEVADDR=21:00:00:01\r\n", 200))
                {
                    return ret;
                }

                if (!send_at("AT+SENSOR=3\r\n", 200))
                {
                    return ret;
                }
            }
            else if (2 == devType)
            {
                if (!send_at("AT+DEVEUI=22:20:03:01:22:00:00:01\r\n", 200))
                {
                    return ret;
                }

                if (!send_at("AT+DEVADDR=22:00:00:01\r\n", 200))
                {
                    return ret;
                }

                if (!send_at("AT+SENSOR=F\r\n", 200))
                {
                    return ret;
                }
            }
            else if(3 == devType)
            {
                if (!send_at("AT+DEVEUI=23:20:03:01:23:00:00:01\r\n", 200))
                {
                    return ret;
                }

                if (!send_at("AT+DEVADDR=23:00:00:01\r\n", 200))
                {
                    return ret;
                }

                if (!send_at("AT+SENSOR=13\r\n", 200))
                {
                    return ret;
                }
            }
            
            if (!send_at("AT+SAVE\r\n", 200))
            {
                return ret;
            }

            if(isRst)
            {
                send_at("AT+RST\r\n", 0);
            }
            

            ret = true;
            return ret;
        }

        /// <summary>
        /// Default configuration for devType 1. It blocks the UI for about 1.3 s of fixed waits.
        /// </summary>
        private void btn_cfg_th_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            btn_cfg_th.Enabled = false;
            if (set_default_cfg(1))
            {
                System.Media.SystemSounds.Beep.Play();
            }
            else
            {
                MessageBox.Show("操作异常, 请重试.", "提示");
            }
            btn_cfg_th.Enabled = true;
        }

        /// <summary>
        /// Default configuration for devType 2.
        /// </summary>
        private void btn_cfg_th_pm_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            btn_cfg_th_pm.Enabled = false;
            if (set_default_cfg(2))
            {
                System.Media.SystemSounds.Beep.Play();
            }
            else
            {
                MessageBox.Show("操作异常, 请重试.", "提示");
            }
            btn_cfg_th_pm.Enabled = true;
        }

        /// <summary>
        /// Default configuration for devType 3.
        /// </summary>
        private void btn_cfg_th_co_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            btn_cfg_th_co.Enabled = false;
            if (set_default_cfg(3))
            {
                System.Media.SystemSounds.Beep.Play();
            }
            else
            {
                MessageBox.Show("操作异常, 请重试.", "提示");
            }
            btn_cfg_th_co.Enabled = true;
        }

        /// <summary>
        /// Queries AT+DEVADDR2=? and splits the reply on 'x' and ','. With at least four parts it
        /// reads part 1 as hex, otherwise it returns 0. Example: a reply "A:0x1F,B,C" splits into
        /// "A:0", "1F", "B", "C" and gives 31.
        /// </summary>
        private UInt32 read_dev_address()
        {
            UInt32 addr = 0;
            byte[] temp = new byte[100];

            mUart.CleanRecv();
            mUart.Send("AT+DEVADDR2=?\r\n");
            mCommon.COM_Sleep(200);
            int rxLen = mUart.GetRecvData(ref temp, temp.Length);
            string strRecv = Encoding.Default.GetString(temp, 0, rxLen).Trim('\0');
            mUart.CleanRecv();

            string [] rxStr = strRecv.Split('x', ',');
            if(rxStr.Length >= 4)
            {
                addr = Convert.ToUInt32(rxStr[1], 16);
            }
            return addr;
        }

        /// <summary>
        /// Validates the text as hexadecimal, writes it with AT+DEVADDR2, reads it back with
        /// read_dev_address and compares. Only on a match does it reset the device, report success
        /// and, if cb_full_save is checked, add the address to that day's
        /// ADDR_&lt;yyyy-MM-dd&gt;.xlsx.
        /// </summary>
        private void write_full_address()
        {
            string [] dispData = new string[mAddressHead.Length];
            string date = System.DateTime.Now.ToString("yyyy-MM-dd");
            string fileName = "ADDR_" + date + ".xlsx";
            UInt32 dev_address;

            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }
            else if (tb_dev_fulladdr.Text == "")
            {
                MessageBox.Show("地址不能为空", "提示");
                tb_dev_fulladdr.Focus();
                return;
            }
            else if (!UInt32.TryParse(tb_dev_fulladdr.Text, System.Globalization.NumberStyles.HexNumber, null, out dev_address))
            {
                MessageBox.Show("地址格式错误", "提示");
                tb_dev_fulladdr.Focus();
                return;
            }

            btn_wr_fulladdr.Enabled = false;
            this.lb_full_status.Text = "正在写入";
            this.lb_full_status.ForeColor = Color.Black;
            send_at("AT\r\n", 0);
            send_at("AT\r\n", 0);
            send_at("AT\r\n", 100);

            // The value is sent as decimal text. Example: input "1E240" sends
            // "AT+DEVADDR2=123456".
            if(send_at("AT+DEVADDR2=" + dev_address.ToString() + "\r\n", 200))
            {
                // Write and read-back must agree. A reply that parses to 0 counts as a mismatch
                // unless the value written was 0.
                if(read_dev_address() == dev_address)
                {
                    send_at("AT+RST\r\n", 0);

                    this.lb_full_status.Text = "写入成功";
                    this.lb_full_status.ForeColor = Color.Green;

                    if (this.cb_full_save.Checked)
                    {
                        if (mExcelObj.EXCEL_IsExists(fileName) == false)
                        {
                            mExcelObj.EXCEL_Create(fileName, mAddressHead);
                        }
                        else
                        {
                            mExcelObj.EXCEL_Open(fileName);
                        }

                        dispData[0] = tb_dev_fulladdr.Text;
                        // The device is already written and reset at this point. A false result
                        // from EXCEL_WriteEx only replaces the success text with 地址重复, and the
                        // beep still plays.
                        if(!mExcelObj.EXCEL_WriteEx(fileName, dispData, 0))
                        {
                            this.lb_full_status.Text = "地址重复";
                            this.lb_full_status.ForeColor = Color.Magenta;
                        }

                        mExcelObj.EXCEL_Close(fileName);
                    }
                    System.Media.SystemSounds.Beep.Play();
                }
                else
                {
                    this.lb_full_status.Text = "写入失败";
                    this.lb_full_status.ForeColor = Color.Magenta;
                }
            }
            else
            {
                this.lb_full_status.Text = "写入失败";
                this.lb_full_status.ForeColor = Color.Magenta;
            }


            // The field is focused and selected again in every outcome, so the next address can be
            // typed straight over it.
            btn_wr_fulladdr.Enabled = true;

            tb_dev_fulladdr.Focus();
            tb_dev_fulladdr.SelectAll();
        }

        /// <summary>
        /// Enter ('\x0D') does exactly what the write button does. The address write is attempted
        /// only if the default configuration for the selected type succeeded.
        /// </summary>
        private void tb_dev_fulladdr_KeyPress(object sender, KeyPressEventArgs e)
        {
            // rb_th is checked by default in the designer, so type 1 is also the fallback.
            int type = 1;

            if (e.KeyChar == '\x0D')
            {
                if (rb_th.Checked)
                {
                    type = 1;
                }
                else if (rb_pm.Checked)
                {
                    type = 2;
                }
                else if (rb_co.Checked)
                {
                    type = 3;
                }

                if (set_default_cfg(type))
                {
                    write_full_address();
                }
                else
                {
                    this.lb_full_status.Text = "写入失败";
                    this.lb_full_status.ForeColor = Color.Magenta;

                    tb_dev_fulladdr.Focus();
                    tb_dev_fulladdr.SelectAll();
                }
            }
        }

        /// <summary>
        /// The device type follows the radio buttons: temperature/humidity 1, plus dust 2, plus CO
        /// 3. Default configuration must succeed before the address is written.
        /// </summary>
        private void btn_wr_fulladdr_Click(object sender, EventArgs e)
        {
            int type = 1;

            if(rb_th.Checked)
            {
                type = 1;
            }
            else if(rb_pm.Checked)
            {
                type = 2;
            }
            else if(rb_co.Checked)
            {
                type = 3;
            }

            if (set_default_cfg(type))
            {
                write_full_address();
            }
            else
            {
                this.lb_full_status.Text = "写入失败";
                this.lb_full_status.ForeColor = Color.Magenta;

                tb_dev_fulladdr.Focus();
                tb_dev_fulladdr.SelectAll();
            }
        }

        /// <summary>     
        /// 保存日志     
        /// </summary>     
        /// <param name="log">日志信息</param>

        private void Test_AppendLog(string log)
        {
            // Checked before marshaling, so while a worker thread owns the port the text is
            // dropped without ever reaching the UI thread.
            if (mAppendLog == false) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AppendLogDelegate(this.Test_AppendLog), new object[] { log });
                return;
            }

            // Appends the text and scrolls to the end.
            this.test_log.Text += log;
            this.test_log.SelectionStart = test_log.TextLength;
            this.test_log.ScrollToCaret();

            // Once the text reaches 32000 characters, the whole log is cleared instead of trimmed.
            if (this.test_log.TextLength >= 32000)
            {
                this.test_log.Clear();
            }
        }


        private void btn_test_clean_Click(object sender, EventArgs e)
        {
            this.test_log.Clear();
        }

        /// <summary>
        /// Sends the command and returns at once. The device's reply arrives later through
        /// UartRecvCallBack and shows up in test_log.
        /// </summary>
        private void btn_test_led_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            mUart.Send("AT+FTYLED\r\n");
        }

        private void btn_test_lcd_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            mUart.Send("AT+FTYLCD\r\n");
        }

        private void btn_test_beeper_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            mUart.Send("AT+FTYBEEPER\r\n");
        }

        private void btn_test_sensor_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            mUart.Send("AT+FTYSENSOR\r\n");
        }

        private void btn_test_flash_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            mUart.Send("AT+FTYFLASH\r\n");
        }

        /// <summary>
        /// Sets the device clock to the current timestamp from mCommon, waits 1000 ms on the UI
        /// thread, then asks for it back. The reply is shown in the log to compare.
        /// </summary>
        private void btn_test_rtc_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            mUart.Send("AT+FTYRTC=" + mCommon.GetTimeStamp() + "\r\n");
            mCommon.COM_Sleep(1000);
            mUart.Send("AT+FTYRTC=?\r\n");
        }

        private void btn_test_lora_Click(object sender, EventArgs e)
        {
            if (mUart.IsOpen() == false)
            {
                MessageBox.Show("请先打开串口", "提示");
                return;
            }

            mUart.Send("AT+FTYLORA\r\n");
        }

        /// <summary>
        /// Frees the designer-owned components, which include timerCheckVer and serialPort1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer starts timerCheckVer at 3000 ms and sets serialPort1 to 115200 baud with a
        /// 20 ms read timeout. The data export, sensor, factory test and report pages are hidden
        /// (PageVisible false), so only the upgrade and configuration pages show. The address box
        /// is limited to 9 characters and the test number box to 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoRaTool));
            this.timerCheckVer = new System.Windows.Forms.Timer(this.components);
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.comNo = new System.Windows.Forms.ComboBox();
            this.tabPane1 = new DevExpress.XtraBars.Navigation.TabPane();
            this.data_export = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.data_status = new DevExpress.XtraEditors.LabelControl();
            this.data_end_time = new DevExpress.XtraEditors.LabelControl();
            this.data_start_time = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.data_total = new DevExpress.XtraEditors.LabelControl();
            this.text_data_path = new DevExpress.XtraEditors.TextEdit();
            this.btn_data_start = new DevExpress.XtraEditors.SimpleButton();
            this.btn_data_select = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.upgrade = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.label_soft_status = new DevExpress.XtraEditors.LabelControl();
            this.soft_end_time = new DevExpress.XtraEditors.LabelControl();
            this.soft_start_time = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.label_soft_size = new DevExpress.XtraEditors.LabelControl();
            this.progress_soft = new DevExpress.XtraEditors.ProgressBarControl();
            this.text_soft_path = new DevExpress.XtraEditors.TextEdit();
            this.btn_soft_start = new DevExpress.XtraEditors.SimpleButton();
            this.btn_soft_select = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.sensor = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.factory = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.btn_test_clean = new DevExpress.XtraEditors.SimpleButton();
            this.test_log = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_test_led = new DevExpress.XtraEditors.SimpleButton();
            this.btn_test_lora = new DevExpress.XtraEditors.SimpleButton();
            this.btn_test_lcd = new DevExpress.XtraEditors.SimpleButton();
            this.btn_test_rtc = new DevExpress.XtraEditors.SimpleButton();
            this.btn_test_beeper = new DevExpress.XtraEditors.SimpleButton();
            this.btn_test_flash = new DevExpress.XtraEditors.SimpleButton();
            this.btn_test_sensor = new DevExpress.XtraEditors.SimpleButton();
            this.config = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rb_co = new System.Windows.Forms.RadioButton();
            this.rb_pm = new System.Windows.Forms.RadioButton();
            this.rb_th = new System.Windows.Forms.RadioButton();
            this.cb_full_save = new System.Windows.Forms.CheckBox();
            this.lb_full_status = new System.Windows.Forms.Label();
            this.btn_wr_fulladdr = new DevExpress.XtraEditors.SimpleButton();
            this.tb_dev_fulladdr = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tb_test_no = new System.Windows.Forms.TextBox();
            this.btn_cfg_th_co_test = new DevExpress.XtraEditors.SimpleButton();
            this.btn_cfg_th_pm_test = new DevExpress.XtraEditors.SimpleButton();
            this.btn_cfg_th_test = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_cfg_th_co = new DevExpress.XtraEditors.SimpleButton();
            this.btn_cfg_th_pm = new DevExpress.XtraEditors.SimpleButton();
            this.btn_cfg_th = new DevExpress.XtraEditors.SimpleButton();
            this.report = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.key_ng = new System.Windows.Forms.RadioButton();
            this.key_pass = new System.Windows.Forms.RadioButton();
            this.cb_report_temp = new System.Windows.Forms.CheckBox();
            this.shell_ng = new System.Windows.Forms.RadioButton();
            this.cb_report_humi = new System.Windows.Forms.CheckBox();
            this.shell_pass = new System.Windows.Forms.RadioButton();
            this.cb_report_o2 = new System.Windows.Forms.CheckBox();
            this.cb_report_rssi = new System.Windows.Forms.CheckBox();
            this.cb_report_co = new System.Windows.Forms.CheckBox();
            this.cb_report_lcd = new System.Windows.Forms.CheckBox();
            this.cb_report_pm2_5 = new System.Windows.Forms.CheckBox();
            this.cb_report_beep = new System.Windows.Forms.CheckBox();
            this.cb_report_pm10 = new System.Windows.Forms.CheckBox();
            this.cb_report_led = new System.Windows.Forms.CheckBox();
            this.cb_report_key = new System.Windows.Forms.CheckBox();
            this.cb_report_shell = new System.Windows.Forms.CheckBox();
            this.btnComOpen = new DevExpress.XtraEditors.SimpleButton();
            this.com_status = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).BeginInit();
            this.tabPane1.SuspendLayout();
            this.data_export.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.text_data_path.Properties)).BeginInit();
            this.upgrade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progress_soft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_soft_path.Properties)).BeginInit();
            this.factory.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.config.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.report.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerCheckVer
            // 
            this.timerCheckVer.Enabled = true;
            this.timerCheckVer.Interval = 3000;
            this.timerCheckVer.Tick += new System.EventHandler(this.timerCheckVer_Tick);
            // 
            // serialPort1
            // 
            this.serialPort1.BaudRate = 115200;
            this.serialPort1.ReadBufferSize = 2048;
            this.serialPort1.ReadTimeout = 20;
            this.serialPort1.WriteTimeout = 50;
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label1.Location = new System.Drawing.Point(312, 333);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 14);
            this.label1.TabIndex = 60;
            this.label1.Text = "串口:";
            // 
            // comNo
            // 
            this.comNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comNo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.comNo.FormattingEnabled = true;
            this.comNo.Location = new System.Drawing.Point(352, 329);
            this.comNo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comNo.Name = "comNo";
            this.comNo.Size = new System.Drawing.Size(67, 22);
            this.comNo.TabIndex = 59;
            this.comNo.DropDown += new System.EventHandler(this.comNo_DropDown);
            // 
            // tabPane1
            // 
            this.tabPane1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPane1.Controls.Add(this.data_export);
            this.tabPane1.Controls.Add(this.upgrade);
            this.tabPane1.Controls.Add(this.sensor);
            this.tabPane1.Controls.Add(this.factory);
            this.tabPane1.Controls.Add(this.config);
            this.tabPane1.Controls.Add(this.report);
            this.tabPane1.Location = new System.Drawing.Point(0, 0);
            this.tabPane1.Name = "tabPane1";
            this.tabPane1.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.data_export,
            this.upgrade,
            this.sensor,
            this.factory,
            this.config,
            this.report});
            this.tabPane1.RegularSize = new System.Drawing.Size(483, 320);
            this.tabPane1.SelectedPage = this.upgrade;
            this.tabPane1.Size = new System.Drawing.Size(483, 320);
            this.tabPane1.TabIndex = 62;
            // 
            // data_export
            // 
            this.data_export.Caption = "数据导出";
            this.data_export.Controls.Add(this.labelControl4);
            this.data_export.Controls.Add(this.data_status);
            this.data_export.Controls.Add(this.data_end_time);
            this.data_export.Controls.Add(this.data_start_time);
            this.data_export.Controls.Add(this.labelControl7);
            this.data_export.Controls.Add(this.labelControl8);
            this.data_export.Controls.Add(this.data_total);
            this.data_export.Controls.Add(this.text_data_path);
            this.data_export.Controls.Add(this.btn_data_start);
            this.data_export.Controls.Add(this.btn_data_select);
            this.data_export.Controls.Add(this.labelControl10);
            this.data_export.Name = "data_export";
            this.data_export.PageVisible = false;
            this.data_export.Size = new System.Drawing.Size(465, 274);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(201, 72);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(28, 14);
            this.labelControl4.TabIndex = 82;
            this.labelControl4.Text = "条数:";
            // 
            // data_status
            // 
            this.data_status.Appearance.Options.UseTextOptions = true;
            this.data_status.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.data_status.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.data_status.Location = new System.Drawing.Point(171, 34);
            this.data_status.Name = "data_status";
            this.data_status.Size = new System.Drawing.Size(124, 19);
            this.data_status.TabIndex = 81;
            // 
            // data_end_time
            // 
            this.data_end_time.Appearance.Options.UseTextOptions = true;
            this.data_end_time.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.data_end_time.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.data_end_time.Location = new System.Drawing.Point(267, 143);
            this.data_end_time.Name = "data_end_time";
            this.data_end_time.Size = new System.Drawing.Size(59, 14);
            this.data_end_time.TabIndex = 80;
            // 
            // data_start_time
            // 
            this.data_start_time.Appearance.Options.UseTextOptions = true;
            this.data_start_time.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.data_start_time.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.data_start_time.Location = new System.Drawing.Point(168, 143);
            this.data_start_time.Name = "data_start_time";
            this.data_start_time.Size = new System.Drawing.Size(59, 14);
            this.data_start_time.TabIndex = 79;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(233, 143);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(28, 14);
            this.labelControl7.TabIndex = 78;
            this.labelControl7.Text = "结束:";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(135, 143);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(28, 14);
            this.labelControl8.TabIndex = 77;
            this.labelControl8.Text = "开始:";
            // 
            // data_total
            // 
            this.data_total.Appearance.Options.UseTextOptions = true;
            this.data_total.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.data_total.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.data_total.Location = new System.Drawing.Point(239, 70);
            this.data_total.Name = "data_total";
            this.data_total.Size = new System.Drawing.Size(68, 19);
            this.data_total.TabIndex = 76;
            this.data_total.Text = "0";
            // 
            // text_data_path
            // 
            this.text_data_path.Location = new System.Drawing.Point(117, 98);
            this.text_data_path.Name = "text_data_path";
            this.text_data_path.Size = new System.Drawing.Size(228, 20);
            this.text_data_path.TabIndex = 75;
            // 
            // btn_data_start
            // 
            this.btn_data_start.Location = new System.Drawing.Point(188, 189);
            this.btn_data_start.Name = "btn_data_start";
            this.btn_data_start.Size = new System.Drawing.Size(76, 26);
            this.btn_data_start.TabIndex = 74;
            this.btn_data_start.Text = "导出";
            this.btn_data_start.Click += new System.EventHandler(this.btn_data_start_Click);
            // 
            // btn_data_select
            // 
            this.btn_data_select.Location = new System.Drawing.Point(351, 97);
            this.btn_data_select.Name = "btn_data_select";
            this.btn_data_select.Size = new System.Drawing.Size(30, 21);
            this.btn_data_select.TabIndex = 73;
            this.btn_data_select.Text = "...";
            this.btn_data_select.Click += new System.EventHandler(this.btn_data_select_Click);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(60, 100);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(52, 14);
            this.labelControl10.TabIndex = 72;
            this.labelControl10.Text = "保存文件:";
            // 
            // upgrade
            // 
            this.upgrade.Caption = "软件升级";
            this.upgrade.Controls.Add(this.label_soft_status);
            this.upgrade.Controls.Add(this.soft_end_time);
            this.upgrade.Controls.Add(this.soft_start_time);
            this.upgrade.Controls.Add(this.labelControl3);
            this.upgrade.Controls.Add(this.labelControl2);
            this.upgrade.Controls.Add(this.label_soft_size);
            this.upgrade.Controls.Add(this.progress_soft);
            this.upgrade.Controls.Add(this.text_soft_path);
            this.upgrade.Controls.Add(this.btn_soft_start);
            this.upgrade.Controls.Add(this.btn_soft_select);
            this.upgrade.Controls.Add(this.labelControl1);
            this.upgrade.Name = "upgrade";
            this.upgrade.Size = new System.Drawing.Size(465, 274);
            // 
            // label_soft_status
            // 
            this.label_soft_status.Appearance.Options.UseTextOptions = true;
            this.label_soft_status.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label_soft_status.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label_soft_status.Location = new System.Drawing.Point(172, 32);
            this.label_soft_status.Name = "label_soft_status";
            this.label_soft_status.Size = new System.Drawing.Size(124, 19);
            this.label_soft_status.TabIndex = 71;
            // 
            // soft_end_time
            // 
            this.soft_end_time.Appearance.Options.UseTextOptions = true;
            this.soft_end_time.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.soft_end_time.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.soft_end_time.Location = new System.Drawing.Point(269, 166);
            this.soft_end_time.Name = "soft_end_time";
            this.soft_end_time.Size = new System.Drawing.Size(59, 14);
            this.soft_end_time.TabIndex = 70;
            // 
            // soft_start_time
            // 
            this.soft_start_time.Appearance.Options.UseTextOptions = true;
            this.soft_start_time.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.soft_start_time.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.soft_start_time.Location = new System.Drawing.Point(170, 166);
            this.soft_start_time.Name = "soft_start_time";
            this.soft_start_time.Size = new System.Drawing.Size(59, 14);
            this.soft_start_time.TabIndex = 69;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(235, 166);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(28, 14);
            this.labelControl3.TabIndex = 68;
            this.labelControl3.Text = "结束:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(137, 166);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(28, 14);
            this.labelControl2.TabIndex = 67;
            this.labelControl2.Text = "开始:";
            // 
            // label_soft_size
            // 
            this.label_soft_size.Appearance.Options.UseTextOptions = true;
            this.label_soft_size.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label_soft_size.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label_soft_size.Location = new System.Drawing.Point(172, 68);
            this.label_soft_size.Name = "label_soft_size";
            this.label_soft_size.Size = new System.Drawing.Size(124, 19);
            this.label_soft_size.TabIndex = 66;
            // 
            // progress_soft
            // 
            this.progress_soft.Location = new System.Drawing.Point(119, 122);
            this.progress_soft.Name = "progress_soft";
            this.progress_soft.Size = new System.Drawing.Size(228, 18);
            this.progress_soft.TabIndex = 65;
            // 
            // text_soft_path
            // 
            this.text_soft_path.Location = new System.Drawing.Point(119, 96);
            this.text_soft_path.Name = "text_soft_path";
            this.text_soft_path.Size = new System.Drawing.Size(228, 20);
            this.text_soft_path.TabIndex = 64;
            // 
            // btn_soft_start
            // 
            this.btn_soft_start.Location = new System.Drawing.Point(190, 212);
            this.btn_soft_start.Name = "btn_soft_start";
            this.btn_soft_start.Size = new System.Drawing.Size(76, 26);
            this.btn_soft_start.TabIndex = 63;
            this.btn_soft_start.Text = "升级";
            this.btn_soft_start.Click += new System.EventHandler(this.btn_soft_start_Click);
            // 
            // btn_soft_select
            // 
            this.btn_soft_select.Location = new System.Drawing.Point(353, 95);
            this.btn_soft_select.Name = "btn_soft_select";
            this.btn_soft_select.Size = new System.Drawing.Size(30, 21);
            this.btn_soft_select.TabIndex = 62;
            this.btn_soft_select.Text = "...";
            this.btn_soft_select.Click += new System.EventHandler(this.btn_soft_select_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(85, 98);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(28, 14);
            this.labelControl1.TabIndex = 61;
            this.labelControl1.Text = "程序:";
            // 
            // sensor
            // 
            this.sensor.Caption = "传感器";
            this.sensor.Name = "sensor";
            this.sensor.PageVisible = false;
            this.sensor.Size = new System.Drawing.Size(483, 320);
            // 
            // factory
            // 
            this.factory.Caption = "出厂测试";
            this.factory.Controls.Add(this.btn_test_clean);
            this.factory.Controls.Add(this.test_log);
            this.factory.Controls.Add(this.groupBox1);
            this.factory.Name = "factory";
            this.factory.PageVisible = false;
            this.factory.Size = new System.Drawing.Size(465, 274);
            // 
            // btn_test_clean
            // 
            this.btn_test_clean.Location = new System.Drawing.Point(426, 119);
            this.btn_test_clean.Name = "btn_test_clean";
            this.btn_test_clean.Size = new System.Drawing.Size(34, 45);
            this.btn_test_clean.TabIndex = 106;
            this.btn_test_clean.Text = "清除";
            this.btn_test_clean.Click += new System.EventHandler(this.btn_test_clean_Click);
            // 
            // test_log
            // 
            this.test_log.AcceptsReturn = true;
            this.test_log.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.test_log.BackColor = System.Drawing.Color.Black;
            this.test_log.ForeColor = System.Drawing.Color.Lime;
            this.test_log.Location = new System.Drawing.Point(14, 3);
            this.test_log.Multiline = true;
            this.test_log.Name = "test_log";
            this.test_log.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.test_log.Size = new System.Drawing.Size(409, 161);
            this.test_log.TabIndex = 105;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btn_test_led);
            this.groupBox1.Controls.Add(this.btn_test_lora);
            this.groupBox1.Controls.Add(this.btn_test_lcd);
            this.groupBox1.Controls.Add(this.btn_test_rtc);
            this.groupBox1.Controls.Add(this.btn_test_beeper);
            this.groupBox1.Controls.Add(this.btn_test_flash);
            this.groupBox1.Controls.Add(this.btn_test_sensor);
            this.groupBox1.Location = new System.Drawing.Point(14, 170);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(437, 100);
            this.groupBox1.TabIndex = 104;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "测试项";
            // 
            // btn_test_led
            // 
            this.btn_test_led.Location = new System.Drawing.Point(25, 24);
            this.btn_test_led.Name = "btn_test_led";
            this.btn_test_led.Size = new System.Drawing.Size(67, 23);
            this.btn_test_led.TabIndex = 97;
            this.btn_test_led.Text = "指示灯";
            this.btn_test_led.Click += new System.EventHandler(this.btn_test_led_Click);
            // 
            // btn_test_lora
            // 
            this.btn_test_lora.Location = new System.Drawing.Point(239, 70);
            this.btn_test_lora.Name = "btn_test_lora";
            this.btn_test_lora.Size = new System.Drawing.Size(67, 23);
            this.btn_test_lora.TabIndex = 103;
            this.btn_test_lora.Text = "无线";
            this.btn_test_lora.Click += new System.EventHandler(this.btn_test_lora_Click);
            // 
            // btn_test_lcd
            // 
            this.btn_test_lcd.Location = new System.Drawing.Point(132, 24);
            this.btn_test_lcd.Name = "btn_test_lcd";
            this.btn_test_lcd.Size = new System.Drawing.Size(67, 23);
            this.btn_test_lcd.TabIndex = 98;
            this.btn_test_lcd.Text = "液晶屏";
            this.btn_test_lcd.Click += new System.EventHandler(this.btn_test_lcd_Click);
            // 
            // btn_test_rtc
            // 
            this.btn_test_rtc.Location = new System.Drawing.Point(132, 70);
            this.btn_test_rtc.Name = "btn_test_rtc";
            this.btn_test_rtc.Size = new System.Drawing.Size(67, 23);
            this.btn_test_rtc.TabIndex = 102;
            this.btn_test_rtc.Text = "时钟";
            this.btn_test_rtc.Click += new System.EventHandler(this.btn_test_rtc_Click);
            // 
            // btn_test_beeper
            // 
            this.btn_test_beeper.Location = new System.Drawing.Point(239, 24);
            this.btn_test_beeper.Name = "btn_test_beeper";
            this.btn_test_beeper.Size = new System.Drawing.Size(67, 23);
            this.btn_test_beeper.TabIndex = 99;
            this.btn_test_beeper.Text = "蜂鸣器";
            this.btn_test_beeper.Click += new System.EventHandler(this.btn_test_beeper_Click);
            // 
            // btn_test_flash
            // 
            this.btn_test_flash.Location = new System.Drawing.Point(25, 70);
            this.btn_test_flash.Name = "btn_test_flash";
            this.btn_test_flash.Size = new System.Drawing.Size(67, 23);
            this.btn_test_flash.TabIndex = 101;
            this.btn_test_flash.Text = "磁盘";
            this.btn_test_flash.Click += new System.EventHandler(this.btn_test_flash_Click);
            // 
            // btn_test_sensor
            // 
            this.btn_test_sensor.Location = new System.Drawing.Point(342, 24);
            this.btn_test_sensor.Name = "btn_test_sensor";
            this.btn_test_sensor.Size = new System.Drawing.Size(67, 23);
            this.btn_test_sensor.TabIndex = 100;
            this.btn_test_sensor.Text = "传感器";
            this.btn_test_sensor.Click += new System.EventHandler(this.btn_test_sensor_Click);
            // 
            // config
            // 
            this.config.Caption = "出厂配置";
            this.config.Controls.Add(this.groupBox5);
            this.config.Controls.Add(this.groupBox3);
            this.config.Controls.Add(this.groupBox2);
            this.config.Name = "config";
            this.config.Size = new System.Drawing.Size(465, 274);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rb_co);
            this.groupBox5.Controls.Add(this.rb_pm);
            this.groupBox5.Controls.Add(this.rb_th);
            this.groupBox5.Controls.Add(this.cb_full_save);
            this.groupBox5.Controls.Add(this.lb_full_status);
            this.groupBox5.Controls.Add(this.btn_wr_fulladdr);
            this.groupBox5.Controls.Add(this.tb_dev_fulladdr);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Location = new System.Drawing.Point(3, 145);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(459, 125);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "配置地址";
            // 
            // rb_co
            // 
            this.rb_co.AutoSize = true;
            this.rb_co.Location = new System.Drawing.Point(66, 100);
            this.rb_co.Name = "rb_co";
            this.rb_co.Size = new System.Drawing.Size(85, 18);
            this.rb_co.TabIndex = 72;
            this.rb_co.Text = "温湿度+CO";
            this.rb_co.UseVisualStyleBackColor = true;
            // 
            // rb_pm
            // 
            this.rb_pm.AutoSize = true;
            this.rb_pm.Location = new System.Drawing.Point(66, 64);
            this.rb_pm.Name = "rb_pm";
            this.rb_pm.Size = new System.Drawing.Size(93, 18);
            this.rb_pm.TabIndex = 71;
            this.rb_pm.Text = "温湿度+粉尘";
            this.rb_pm.UseVisualStyleBackColor = true;
            // 
            // rb_th
            // 
            this.rb_th.AutoSize = true;
            this.rb_th.Checked = true;
            this.rb_th.Location = new System.Drawing.Point(66, 28);
            this.rb_th.Name = "rb_th";
            this.rb_th.Size = new System.Drawing.Size(61, 18);
            this.rb_th.TabIndex = 70;
            this.rb_th.TabStop = true;
            this.rb_th.Text = "温湿度";
            this.rb_th.UseVisualStyleBackColor = true;
            // 
            // cb_full_save
            // 
            this.cb_full_save.AutoSize = true;
            this.cb_full_save.Checked = true;
            this.cb_full_save.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_full_save.Location = new System.Drawing.Point(195, 101);
            this.cb_full_save.Name = "cb_full_save";
            this.cb_full_save.Size = new System.Drawing.Size(168, 18);
            this.cb_full_save.TabIndex = 69;
            this.cb_full_save.Text = "写入文件(可判断重复地址)";
            this.cb_full_save.UseVisualStyleBackColor = true;
            // 
            // lb_full_status
            // 
            this.lb_full_status.ForeColor = System.Drawing.Color.Black;
            this.lb_full_status.Location = new System.Drawing.Point(216, 68);
            this.lb_full_status.Name = "lb_full_status";
            this.lb_full_status.Size = new System.Drawing.Size(59, 14);
            this.lb_full_status.TabIndex = 68;
            // 
            // btn_wr_fulladdr
            // 
            this.btn_wr_fulladdr.Location = new System.Drawing.Point(301, 61);
            this.btn_wr_fulladdr.Name = "btn_wr_fulladdr";
            this.btn_wr_fulladdr.Size = new System.Drawing.Size(68, 29);
            this.btn_wr_fulladdr.TabIndex = 65;
            this.btn_wr_fulladdr.Text = "写入";
            this.btn_wr_fulladdr.Click += new System.EventHandler(this.btn_wr_fulladdr_Click);
            // 
            // tb_dev_fulladdr
            // 
            this.tb_dev_fulladdr.Location = new System.Drawing.Point(288, 27);
            this.tb_dev_fulladdr.MaxLength = 9;
            this.tb_dev_fulladdr.Name = "tb_dev_fulladdr";
            this.tb_dev_fulladdr.Size = new System.Drawing.Size(97, 22);
            this.tb_dev_fulladdr.TabIndex = 5;
            this.tb_dev_fulladdr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_dev_fulladdr_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(192, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 14);
            this.label6.TabIndex = 4;
            this.label6.Text = "设备地址(Hex):";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.tb_test_no);
            this.groupBox3.Controls.Add(this.btn_cfg_th_co_test);
            this.groupBox3.Controls.Add(this.btn_cfg_th_pm_test);
            this.groupBox3.Controls.Add(this.btn_cfg_th_test);
            this.groupBox3.Location = new System.Drawing.Point(2, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(462, 63);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "测试配置";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 14);
            this.label7.TabIndex = 68;
            this.label7.Text = "编号:";
            // 
            // tb_test_no
            // 
            this.tb_test_no.Location = new System.Drawing.Point(59, 24);
            this.tb_test_no.MaxLength = 1;
            this.tb_test_no.Name = "tb_test_no";
            this.tb_test_no.Size = new System.Drawing.Size(26, 22);
            this.tb_test_no.TabIndex = 67;
            this.tb_test_no.Text = "1";
            // 
            // btn_cfg_th_co_test
            // 
            this.btn_cfg_th_co_test.Location = new System.Drawing.Point(358, 21);
            this.btn_cfg_th_co_test.Name = "btn_cfg_th_co_test";
            this.btn_cfg_th_co_test.Size = new System.Drawing.Size(83, 28);
            this.btn_cfg_th_co_test.TabIndex = 66;
            this.btn_cfg_th_co_test.Text = "温湿度+CO";
            this.btn_cfg_th_co_test.Click += new System.EventHandler(this.btn_cfg_th_co_test_Click);
            // 
            // btn_cfg_th_pm_test
            // 
            this.btn_cfg_th_pm_test.Location = new System.Drawing.Point(234, 21);
            this.btn_cfg_th_pm_test.Name = "btn_cfg_th_pm_test";
            this.btn_cfg_th_pm_test.Size = new System.Drawing.Size(83, 28);
            this.btn_cfg_th_pm_test.TabIndex = 65;
            this.btn_cfg_th_pm_test.Text = "温湿度+粉尘";
            this.btn_cfg_th_pm_test.Click += new System.EventHandler(this.btn_cfg_th_pm_test_Click);
            // 
            // btn_cfg_th_test
            // 
            this.btn_cfg_th_test.Location = new System.Drawing.Point(110, 21);
            this.btn_cfg_th_test.Name = "btn_cfg_th_test";
            this.btn_cfg_th_test.Size = new System.Drawing.Size(83, 28);
            this.btn_cfg_th_test.TabIndex = 64;
            this.btn_cfg_th_test.Text = "温湿度";
            this.btn_cfg_th_test.Click += new System.EventHandler(this.btn_cfg_th_test_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_cfg_th_co);
            this.groupBox2.Controls.Add(this.btn_cfg_th_pm);
            this.groupBox2.Controls.Add(this.btn_cfg_th);
            this.groupBox2.Location = new System.Drawing.Point(2, 70);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(462, 63);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "出厂配置";
            // 
            // btn_cfg_th_co
            // 
            this.btn_cfg_th_co.Location = new System.Drawing.Point(317, 21);
            this.btn_cfg_th_co.Name = "btn_cfg_th_co";
            this.btn_cfg_th_co.Size = new System.Drawing.Size(83, 28);
            this.btn_cfg_th_co.TabIndex = 66;
            this.btn_cfg_th_co.Text = "温湿度+CO";
            this.btn_cfg_th_co.Click += new System.EventHandler(this.btn_cfg_th_co_Click);
            // 
            // btn_cfg_th_pm
            // 
            this.btn_cfg_th_pm.Location = new System.Drawing.Point(193, 21);
            this.btn_cfg_th_pm.Name = "btn_cfg_th_pm";
            this.btn_cfg_th_pm.Size = new System.Drawing.Size(83, 28);
            this.btn_cfg_th_pm.TabIndex = 65;
            this.btn_cfg_th_pm.Text = "温湿度+粉尘";
            this.btn_cfg_th_pm.Click += new System.EventHandler(this.btn_cfg_th_pm_Click);
            // 
            // btn_cfg_th
            // 
            this.btn_cfg_th.Location = new System.Drawing.Point(69, 21);
            this.btn_cfg_th.Name = "btn_cfg_th";
            this.btn_cfg_th.Size = new System.Drawing.Size(83, 28);
            this.btn_cfg_th.TabIndex = 64;
            this.btn_cfg_th.Text = "温湿度";
            this.btn_cfg_th.Click += new System.EventHandler(this.btn_cfg_th_Click);
            // 
            // report
            // 
            this.report.Caption = "出厂报告";
            this.report.Controls.Add(this.key_ng);
            this.report.Controls.Add(this.key_pass);
            this.report.Controls.Add(this.cb_report_temp);
            this.report.Controls.Add(this.shell_ng);
            this.report.Controls.Add(this.cb_report_humi);
            this.report.Controls.Add(this.shell_pass);
            this.report.Controls.Add(this.cb_report_o2);
            this.report.Controls.Add(this.cb_report_rssi);
            this.report.Controls.Add(this.cb_report_co);
            this.report.Controls.Add(this.cb_report_lcd);
            this.report.Controls.Add(this.cb_report_pm2_5);
            this.report.Controls.Add(this.cb_report_beep);
            this.report.Controls.Add(this.cb_report_pm10);
            this.report.Controls.Add(this.cb_report_led);
            this.report.Controls.Add(this.cb_report_key);
            this.report.Controls.Add(this.cb_report_shell);
            this.report.Name = "report";
            this.report.PageVisible = false;
            this.report.Size = new System.Drawing.Size(465, 274);
            // 
            // key_ng
            // 
            this.key_ng.AutoSize = true;
            this.key_ng.Location = new System.Drawing.Point(150, 58);
            this.key_ng.Name = "key_ng";
            this.key_ng.Size = new System.Drawing.Size(41, 18);
            this.key_ng.TabIndex = 119;
            this.key_ng.TabStop = true;
            this.key_ng.Text = "NG";
            this.key_ng.UseVisualStyleBackColor = true;
            // 
            // key_pass
            // 
            this.key_pass.AutoSize = true;
            this.key_pass.Location = new System.Drawing.Point(96, 58);
            this.key_pass.Name = "key_pass";
            this.key_pass.Size = new System.Drawing.Size(48, 18);
            this.key_pass.TabIndex = 118;
            this.key_pass.TabStop = true;
            this.key_pass.Text = "Pass";
            this.key_pass.UseVisualStyleBackColor = true;
            // 
            // cb_report_temp
            // 
            this.cb_report_temp.AutoSize = true;
            this.cb_report_temp.Location = new System.Drawing.Point(235, 19);
            this.cb_report_temp.Name = "cb_report_temp";
            this.cb_report_temp.Size = new System.Drawing.Size(50, 18);
            this.cb_report_temp.TabIndex = 110;
            this.cb_report_temp.Text = "温度";
            this.cb_report_temp.UseVisualStyleBackColor = true;
            // 
            // shell_ng
            // 
            this.shell_ng.AutoSize = true;
            this.shell_ng.Location = new System.Drawing.Point(150, 19);
            this.shell_ng.Name = "shell_ng";
            this.shell_ng.Size = new System.Drawing.Size(41, 18);
            this.shell_ng.TabIndex = 117;
            this.shell_ng.TabStop = true;
            this.shell_ng.Text = "NG";
            this.shell_ng.UseVisualStyleBackColor = true;
            // 
            // cb_report_humi
            // 
            this.cb_report_humi.AutoSize = true;
            this.cb_report_humi.Location = new System.Drawing.Point(235, 58);
            this.cb_report_humi.Name = "cb_report_humi";
            this.cb_report_humi.Size = new System.Drawing.Size(50, 18);
            this.cb_report_humi.TabIndex = 111;
            this.cb_report_humi.Text = "湿度";
            this.cb_report_humi.UseVisualStyleBackColor = true;
            // 
            // shell_pass
            // 
            this.shell_pass.AutoSize = true;
            this.shell_pass.Location = new System.Drawing.Point(96, 19);
            this.shell_pass.Name = "shell_pass";
            this.shell_pass.Size = new System.Drawing.Size(48, 18);
            this.shell_pass.TabIndex = 116;
            this.shell_pass.TabStop = true;
            this.shell_pass.Text = "Pass";
            this.shell_pass.UseVisualStyleBackColor = true;
            // 
            // cb_report_o2
            // 
            this.cb_report_o2.AutoSize = true;
            this.cb_report_o2.Location = new System.Drawing.Point(235, 97);
            this.cb_report_o2.Name = "cb_report_o2";
            this.cb_report_o2.Size = new System.Drawing.Size(50, 18);
            this.cb_report_o2.TabIndex = 112;
            this.cb_report_o2.Text = "氧气";
            this.cb_report_o2.UseVisualStyleBackColor = true;
            // 
            // cb_report_rssi
            // 
            this.cb_report_rssi.AutoSize = true;
            this.cb_report_rssi.Location = new System.Drawing.Point(19, 214);
            this.cb_report_rssi.Name = "cb_report_rssi";
            this.cb_report_rssi.Size = new System.Drawing.Size(74, 18);
            this.cb_report_rssi.TabIndex = 109;
            this.cb_report_rssi.Text = "信号强度";
            this.cb_report_rssi.UseVisualStyleBackColor = true;
            // 
            // cb_report_co
            // 
            this.cb_report_co.AutoSize = true;
            this.cb_report_co.Location = new System.Drawing.Point(235, 214);
            this.cb_report_co.Name = "cb_report_co";
            this.cb_report_co.Size = new System.Drawing.Size(42, 18);
            this.cb_report_co.TabIndex = 115;
            this.cb_report_co.Text = "CO";
            this.cb_report_co.UseVisualStyleBackColor = true;
            // 
            // cb_report_lcd
            // 
            this.cb_report_lcd.AutoSize = true;
            this.cb_report_lcd.Location = new System.Drawing.Point(19, 175);
            this.cb_report_lcd.Name = "cb_report_lcd";
            this.cb_report_lcd.Size = new System.Drawing.Size(62, 18);
            this.cb_report_lcd.TabIndex = 108;
            this.cb_report_lcd.Text = "液晶屏";
            this.cb_report_lcd.UseVisualStyleBackColor = true;
            // 
            // cb_report_pm2_5
            // 
            this.cb_report_pm2_5.AutoSize = true;
            this.cb_report_pm2_5.Location = new System.Drawing.Point(235, 136);
            this.cb_report_pm2_5.Name = "cb_report_pm2_5";
            this.cb_report_pm2_5.Size = new System.Drawing.Size(60, 18);
            this.cb_report_pm2_5.TabIndex = 113;
            this.cb_report_pm2_5.Text = "PM2.5";
            this.cb_report_pm2_5.UseVisualStyleBackColor = true;
            // 
            // cb_report_beep
            // 
            this.cb_report_beep.AutoSize = true;
            this.cb_report_beep.Location = new System.Drawing.Point(19, 136);
            this.cb_report_beep.Name = "cb_report_beep";
            this.cb_report_beep.Size = new System.Drawing.Size(62, 18);
            this.cb_report_beep.TabIndex = 107;
            this.cb_report_beep.Text = "蜂鸣器";
            this.cb_report_beep.UseVisualStyleBackColor = true;
            // 
            // cb_report_pm10
            // 
            this.cb_report_pm10.AutoSize = true;
            this.cb_report_pm10.Location = new System.Drawing.Point(235, 175);
            this.cb_report_pm10.Name = "cb_report_pm10";
            this.cb_report_pm10.Size = new System.Drawing.Size(56, 18);
            this.cb_report_pm10.TabIndex = 114;
            this.cb_report_pm10.Text = "PM10";
            this.cb_report_pm10.UseVisualStyleBackColor = true;
            // 
            // cb_report_led
            // 
            this.cb_report_led.AutoSize = true;
            this.cb_report_led.Location = new System.Drawing.Point(19, 97);
            this.cb_report_led.Name = "cb_report_led";
            this.cb_report_led.Size = new System.Drawing.Size(62, 18);
            this.cb_report_led.TabIndex = 106;
            this.cb_report_led.Text = "指示灯";
            this.cb_report_led.UseVisualStyleBackColor = true;
            // 
            // cb_report_key
            // 
            this.cb_report_key.AutoSize = true;
            this.cb_report_key.Location = new System.Drawing.Point(19, 58);
            this.cb_report_key.Name = "cb_report_key";
            this.cb_report_key.Size = new System.Drawing.Size(50, 18);
            this.cb_report_key.TabIndex = 105;
            this.cb_report_key.Text = "按键";
            this.cb_report_key.UseVisualStyleBackColor = true;
            // 
            // cb_report_shell
            // 
            this.cb_report_shell.AutoSize = true;
            this.cb_report_shell.Location = new System.Drawing.Point(19, 19);
            this.cb_report_shell.Name = "cb_report_shell";
            this.cb_report_shell.Size = new System.Drawing.Size(50, 18);
            this.cb_report_shell.TabIndex = 104;
            this.cb_report_shell.Text = "外观";
            this.cb_report_shell.UseVisualStyleBackColor = true;
            // 
            // btnComOpen
            // 
            this.btnComOpen.Location = new System.Drawing.Point(426, 329);
            this.btnComOpen.Name = "btnComOpen";
            this.btnComOpen.Size = new System.Drawing.Size(42, 23);
            this.btnComOpen.TabIndex = 63;
            this.btnComOpen.Text = "打开";
            this.btnComOpen.Click += new System.EventHandler(this.btnComOpen_Click);
            // 
            // com_status
            // 
            this.com_status.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.com_status.BackColor = System.Drawing.Color.Black;
            this.com_status.Font = new System.Drawing.Font("Tahoma", 9F);
            this.com_status.Location = new System.Drawing.Point(296, 334);
            this.com_status.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.com_status.Name = "com_status";
            this.com_status.Size = new System.Drawing.Size(14, 14);
            this.com_status.TabIndex = 64;
            // 
            // LoRaTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 361);
            this.Controls.Add(this.com_status);
            this.Controls.Add(this.btnComOpen);
            this.Controls.Add(this.tabPane1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comNo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "LoRaTool";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoRaTool_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).EndInit();
            this.tabPane1.ResumeLayout(false);
            this.data_export.ResumeLayout(false);
            this.data_export.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.text_data_path.Properties)).EndInit();
            this.upgrade.ResumeLayout(false);
            this.upgrade.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progress_soft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_soft_path.Properties)).EndInit();
            this.factory.ResumeLayout(false);
            this.factory.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.config.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.report.ResumeLayout(false);
            this.report.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
