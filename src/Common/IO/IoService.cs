/*
 * Thin file-system wrapper that checks existence, reads a whole file as text and writes text to a
 * path.
 */
using System.IO;

namespace Common.IO
{
    public class IoService : IIoService
    {
        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public string ReadFile(string path)
        {
            using var sr = new StreamReader(path);
            return sr.ReadToEnd();
        }

        public void WriteDataToFile(string data, string path)
        {
            // StreamWriter(path) creates the file or overwrites its content, and the using
            // declaration closes it when the method returns.
            using var sw = new StreamWriter(path);
            sw.Write(data);
        }
    }
}
