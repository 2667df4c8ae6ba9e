using System.Windows.Forms;

namespace ZalsaTia.App.Views
{
    // PLACEHOLDER so the skeleton compiles; the download progress dialog replaces it.
    public class Download_View : Form
    {
        public EVENT_DV_CancelDownloading event_DV_cancelDownloading;
        public void PartXofY(int x, int y) { }
        public void ProgressChanged(int percentage) { }
    }
}
