/*
 * Declares delegate signatures for transmission events: start, wait, end with a success flag and
 * device, single received bytes, an int percentage, and device-list changes.
 */
using ZalsaTia.App.Devices;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.App.Data;

namespace ZalsaTia.App.Devices
{
    public delegate void EVENT_TC_TransmissionStarted();
    public delegate void EVENT_TC_TransmissionWait();
    public delegate void EVENT_TC_TransmissionEnded(bool succes, USBDeviceInfo device);
    public delegate void EVENT_TC_TransmissionNewDataAvailable(byte data);
    public delegate void EVENT_TC_NeedTransmissionToStart();
    public delegate void EVENT_Devices_DeviceChange(USBDeviceList device);
    public delegate void EVENT_TC_TransmissionProceededTo(int percentage);

}
