using System.Windows.Forms;

namespace ZalsaTia.Views.GIS
{
    // PLACEHOLDER so the skeleton compiles; the terms / serial-key dialog replaces it.
    public class AGB : Form
    {
        public agb_OK ok;
        public agb_CANCEL cancel;
        public AGB(bool accept) { }
        public AGB(string customerNumber, bool accept) { }
    }
}
