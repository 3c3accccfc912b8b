// Stands in for Unity's engine, which can't run here: WWW reads a file:// address from disk at
// once.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url)
        {
            try
            {
                bytes = File.ReadAllBytes(url.Substring("file://".Length));
            }
            catch (Exception ex)
            {
                bytes = new byte[0];
                error = ex.Message;
            }
        }

        public byte[] bytes { get; private set; }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        public string error { get; private set; }

        public bool isDone
        {
            get { return true; }
        }
    }
}
