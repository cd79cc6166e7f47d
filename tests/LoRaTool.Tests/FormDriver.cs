using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LoRaTool.Tests
{
    /* Drives the LoRaTool form through its own fields and handlers; run under stubs/start,
       which starts the LoRa node stand-in at LORA_PORT and the update server stand-in. */
    public class FormDriver : IDisposable
    {
        private const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic
            | BindingFlags.Instance | BindingFlags.Static;

        public static readonly string Port = Environment.GetEnvironmentVariable("LORA_PORT") ?? "/dev/ttyUSB0";
        public readonly LoRaTool Form;
        public readonly List<string> Boxes = new List<string>();
        private readonly Timer mBoxCloser = new Timer { Interval = 100 };

        public FormDriver(bool stopTimer = true)
        {
            Form = new LoRaTool();
            if (stopTimer)
            {
                Get<Timer>("timerCheckVer").Stop();
            }
            Form.Show();

            /* a message box is read and closed, as a user would answer it with its close button */
            Type boxType = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");
            mBoxCloser.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => boxType.IsInstanceOfType(f)).ToList())
                {
                    Boxes.Add((string)boxType.GetField("msgbox_text", ANY).GetValue(box));
                    box.Close();
                }
            };
            mBoxCloser.Start();
            Pump(() => false, 200);
        }

        public T Get<T>(string field)
        {
            return (T)typeof(LoRaTool).GetField(field, ANY).GetValue(Form);
        }

        public static void SetStatic(string field, object value)
        {
            typeof(LoRaTool).GetField(field, ANY).SetValue(null, value);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(LoRaTool).GetMethod(method, ANY).Invoke(Form, args);
        }

        public void Click(string handler)
        {
            Call(handler, null, EventArgs.Empty);
        }

        public void OpenPort(string port = null)
        {
            Click("comNo_DropDown");
            Get<ComboBox>("comNo").SelectedItem = port ?? Port;
            Click("btnComOpen_Click");
            Assert.Equal("关闭", Get<Button>("btnComOpen").Text);
        }

        /* pumps messages until cond holds or ms have passed */
        public static bool Pump(Func<bool> cond, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (cond())
                {
                    return true;
                }
                System.Threading.Thread.Sleep(10);
            }
            return cond();
        }

        /* a job that ends with AT+RST is over when the node's BOOT has come in; a user closes the port after it */
        public void WaitForBoot()
        {
            talraTo.Uart uart = Get<talraTo.Uart>("mUart");
            Assert.True(Pump(() => uart.GetRecvDataString().Contains("\r\nBOOT\r\n"), 3000));
        }

        /* the node's flash, as its stand-in writes it */
        public static Dictionary<string, string> NodeState()
        {
            return File.ReadAllLines(Environment.GetEnvironmentVariable("LORA_STATE"))
                .ToDictionary(l => l.Split('=')[0], l => l.Substring(l.IndexOf('=') + 1));
        }

        public void Dispose()
        {
            mBoxCloser.Stop();
            /* Mono's SerialPort ignores the form's container: close the port as a user would */
            if (Get<talraTo.Uart>("mUart").IsOpen())
            {
                Click("btnComOpen_Click");
            }
            Form.Dispose();
        }
    }
}
