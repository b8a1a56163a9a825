using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;

namespace InovarMais.Core.Web
{
    public class UserControlBase : UserControl
    {
        /// <summary>Hands the file to the framework's download, under its name.</summary>
        protected void SendFile(byte[] data, string name, DownloadContentType contentType)
        {
            FileDownload.Send(data, name, contentType);
        }
    }
}
