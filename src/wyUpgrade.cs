/*
 * Downloads url plus remoteName with WebClient into memory, then writes the bytes to the run
 * directory. Any exception, from the network or the file write, turns into false.
 */
using System;
using System.IO;
using System.Net;

namespace wyUpgrade
{
    public class Upgrade
    {
        private string mRunDir;

        public Upgrade(string runDir)
        {
            mRunDir = runDir;
        }

        /* 下载 url+remoteName 到运行目录下的 localName */
        public bool Upgrade_Download(string url, string remoteName, string localName)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    byte[] data = client.DownloadData(url + remoteName);
                    // The path is joined by plain concatenation, so mRunDir needs its trailing
                    // separator.
                    File.WriteAllBytes(mRunDir + localName, data);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
