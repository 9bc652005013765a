// Stand-in for the FeliCa reader's native library and USB device, which can't be had here.
// The card on the reader is the hex IDm written in the text file that the environment variable
// FELICA_CARD names; no variable, no file or an empty file is no card, and Polling then throws as
// a failed poll does.
using System;
using System.IO;

namespace FelicaLib
{
    public class Felica : IDisposable
    {
        private byte[] idm;

        public void Dispose()
        {
        }

        public void Polling(int systemcode)
        {
            string path = Environment.GetEnvironmentVariable("FELICA_CARD");
            string hex = (path != null && File.Exists(path)) ? File.ReadAllText(path).Trim() : "";
            if (hex.Length == 0)
            {
                throw new Exception("カードが読み取れません");
            }
            idm = new byte[hex.Length / 2];
            for (int i = 0; i < idm.Length; i++)
            {
                idm[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
        }

        public byte[] IDm()
        {
            return idm;
        }
    }
}
