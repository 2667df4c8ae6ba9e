/*
 * Declares view delegate signatures: one takes a USBDeviceInfo, one adds its Form, one takes a
 * USBDeviceList with a selected index, and four take no arguments.
 */
using ZalsaTia.App.Devices.USBSerialDevices;
using System.Windows.Forms;

namespace ZalsaTia.View
{
    public delegate void EVENT_View_TransmissionBeginOn(USBDeviceInfo device);
    public delegate void EVENT_View_UserUpdateReady(USBDeviceInfo device, Form uiform);
    public delegate void EVENT_View_UserWantDeviceInfoUpdate(USBDeviceList devices, int selectedIndex);
    public delegate void EVENT_View_UpdateBegin();
    public delegate void EVENT_View_UserReloadRss();
    public delegate void EVENT_UserClickedGIS();
    public delegate void EVENT_AppWillClose();
}
