/*
 * File access abstraction: an existence check, a whole-file read as a string, and a write of
 * string data to a path.
 */
namespace Common.IO
{
    public interface IIoService
    {
        bool FileExists(string path);
        string ReadFile(string path);
        void WriteDataToFile(string data, string path);
    }
}
