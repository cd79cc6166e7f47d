/*
 * Wraps a SerialPort. Open sets the port name and opens it, and on Mono it also starts a
 * background thread that polls and calls Receive. Receive reads until a read times out, appends
 * the bytes to a shared buffer under a lock, signals an auto-reset event, and passes a copy to the
 * callback. Callers wait on that event with WaitSem, copy data out with GetRecvData or
 * GetRecvDataString, and empty the buffer and clear the signal with CleanRecv.
 */
using System;
using System.Net.Sockets;
using System.IO.Ports;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace talraTo
{
    public delegate void RecvCallBack(byte[] recvData, Int32 recvLen);

    public class Uart
    {
        private SerialPort mPort;
        private RecvCallBack mCallBack;
        private List<byte> mRecvBuf = new List<byte>();
        /// <summary>
        /// Starts unsignalled, and because it is auto-reset each successful WaitSem consumes one
        /// Set.
        /// </summary>
        private AutoResetEvent mRecvSem = new AutoResetEvent(false);

        public Uart(SerialPort port, RecvCallBack callBack)
        {
            mPort = port;
            mCallBack = callBack;
        }

        public void Refresh(ComboBox comBox)
        {
            comBox.Items.Clear();
            comBox.Items.AddRange(SerialPort.GetPortNames());
            if (comBox.Items.Count > 0)
            {
                comBox.SelectedIndex = 0;
            }
        }

        public bool Open(string portName)
        {
            try
            {
                mPort.PortName = portName;
                mPort.Open();
            }
            catch (Exception)
            {
                // On any open failure it returns false and starts no reader thread.
                return false;
            }

            /* Mono不产生DataReceived事件, 由后台线程接收 */
            if (Type.GetType("Mono.Runtime") != null)
            {
                Thread reader = new Thread(ReadThread);
                reader.IsBackground = true;
                reader.Start();
            }
            return true;
        }

        private void ReadThread()
        {
            try
            {
                // Ends when the port closes, and any exception ends the thread silently.
                while (mPort.IsOpen)
                {
                    if (mPort.BytesToRead > 0)
                    {
                        Receive();
                    }
                    else
                    {
                        Thread.Sleep(5);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public bool IsOpen()
        {
            return mPort.IsOpen;
        }

        public void Close()
        {
            mPort.Close();
        }

        public void Send(string data)
        {
            mPort.Write(data);
        }

        public void Send(byte[] data, int len)
        {
            mPort.Write(data, 0, len);
        }

        /* 读到串口空闲ReadTimeout为止 */
        public void Receive()
        {
            List<byte> recv = new List<byte>();
            byte[] temp = new byte[mPort.ReadBufferSize];
            try
            {
                // Exits only through the TimeoutException; with an infinite ReadTimeout, Read
                // blocks and this never returns.
                while (true)
                {
                    int len = mPort.Read(temp, 0, temp.Length);
                    recv.AddRange(new ArraySegment<byte>(temp, 0, len));
                }
            }
            catch (TimeoutException)
            {
            }

            lock (mRecvBuf)
            {
                mRecvBuf.AddRange(recv);
            }
            // Set comes after the bytes are in mRecvBuf, so a waiter woken by WaitSem finds them
            // there.
            mRecvSem.Set();

            // One byte longer than the data, so recvLen gives the valid count: five bytes read
            // give a six-byte array and recvLen 5.
            byte[] recvData = new byte[recv.Count + 1];
            recv.CopyTo(recvData);
            mCallBack(recvData, recv.Count);
        }

        public bool WaitSem(int ms)
        {
            return mRecvSem.WaitOne(ms);
        }

        public int GetRecvData(ref byte[] buf, int size)
        {
            lock (mRecvBuf)
            {
                // Copies from the start without removing anything, so repeated calls return the
                // same bytes until CleanRecv; buf must have room for len bytes.
                int len = Math.Min(size, mRecvBuf.Count);
                mRecvBuf.CopyTo(0, buf, 0, len);
                return len;
            }
        }

        public string GetRecvDataString()
        {
            lock (mRecvBuf)
            {
                return Encoding.Default.GetString(mRecvBuf.ToArray());
            }
        }

        public void CleanRecv()
        {
            lock (mRecvBuf)
            {
                mRecvBuf.Clear();
            }
            // Drops a pending signal so that a later WaitSem waits for new data.
            mRecvSem.Reset();
        }
    }
}
