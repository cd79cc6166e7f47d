// Stand-in for the maker's updater upgrade.exe, served by the update-server stand-in: it writes
// the argument LoRaTool starts it with ("url|LoRaTool.exe|config.ini|config_.ini") to
// upgrade.args beside itself and exits.
using System;
using System.IO;

namespace Upgrade
{
    static class Program
    {
        static void Main(string[] args)
        {
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "upgrade.args", string.Join(" ", args));
        }
    }
}
