// Stand-in for Visual WebGUI's Gizmox.WebGUI.Common: the download of a file to the user's browser,
// which here writes the file into a folder.
using System.IO;

namespace Gizmox.WebGUI.Common
{
    public enum DownloadContentType { File }
}

namespace Gizmox.WebGUI.Common.Resources
{
    public static class FileDownload
    {
        /// <summary>Where downloaded files land; the host may point it elsewhere.</summary>
        public static string Folder { get; set; } = Path.Combine(Path.GetTempPath(), "downloads");

        public static void Send(byte[] data, string name, DownloadContentType contentType)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllBytes(Path.Combine(Folder, Path.GetFileName(name)), data);
        }
    }
}
