using ZalsaTia.App.Data;

namespace ZalsaTia.Views.GIS
{
    /// <summary>
    /// This sits in ZalsaTia.Views.GIS, not in ZalsaTia.App.Views.GIS.
    /// </summary>
    public delegate void agb_OK(string serialKey);
    public delegate void agb_CANCEL();
}
