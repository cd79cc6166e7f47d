using System;
using System.Net.Sockets;
using System.IO.Ports;
using System.Windows.Forms;

namespace talraTo
{
    public delegate void RecvCallBack(byte[] recvData, Int32 recvLen);
}
