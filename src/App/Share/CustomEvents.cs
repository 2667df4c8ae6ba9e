/*
 * Declares two delegate signatures, each passing a USBDeviceList, for device configuration and
 * device-change notifications.
 */
using ZalsaTia.App.Devices;
using ZalsaTia.App.Devices.USBSerialDevices;

namespace ZalsaTia.App.Share
{
    public delegate void EVENT_SharedObject_DeviceNeedUserConfiguration(USBDeviceList device);
    public delegate void EVENT_SharedObject_DeviceChanged(USBDeviceList devices);
}
