// Stands in for Unity's engine, which can't run here: WWW reads a file:// address from disk at
// once.
using System.IO;

namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url)
        {
            try
            {
                text = File.ReadAllText(url.Substring("file://".Length));
            }
            catch (IOException)
            {
                text = string.Empty;
            }
        }

        public string text { get; private set; }

        public bool isDone
        {
            get { return true; }
        }
    }
}
