/*
 * Starts the Windows Forms message loop with one LoRaTool window.
 */
using System;
using System.Windows.Forms;

namespace LoRaTool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new LoRaTool());
        }
    }
}
