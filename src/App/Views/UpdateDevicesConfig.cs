/*
 * Declares delegate signatures that pass one USBDeviceInfo, optionally with its Form, or a whole
 * USBDeviceList.
 */
using ZalsaTia.App.Devices.USBSerialDevices;
using System.Windows.Forms;

namespace ZalsaTia.App.Views
{
    public delegate void EVENT_UDIT_UserUpdateReady(USBDeviceInfo device,Form uiform);
    public delegate void EVENT_UDCH_DevicesChanged(USBDeviceList devices);
    public delegate void EVENT_UDCH_UserUpdateInfo(USBDeviceInfo device);
}
