/*
 * Watches for FTDI USB devices on a background thread and reports whenever the set of connected
 * devices changes. The constructor only creates the thread; discover starts it, and update then
 * loops until Dispose sets the stop flag. Each pass reads the device count, fetches the driver's
 * device list, copies it into a new USBDeviceList and checks the count again, so a pass during
 * which devices come or go is thrown away. A changed list replaces the stored one and is handed to
 * event_Devices_DeviceChanged on the polling thread.
 */
using ZalsaTia.App.Devices.USBSerialDevices;
using FTD2XX_NET;
using System;
using System.Threading;
using System.Management;
using ZalsaTia.App.LOG;
using System.Net.Sockets;

namespace ZalsaTia.App.Devices {
    /// <summary>
    /// handles discovery of compatible devices and reports changes of the device list
    /// </summary>
    public class Devices : IDisposable {

        /// <summary>
        /// The handler is called from the polling thread, not the thread that created this object,
        /// and receives the newly stored list.
        /// </summary>
        public EVENT_Devices_DeviceChange event_Devices_DeviceChanged;
        /// <summary>
        /// The last list handed to the handler; each new pass is compared with it through Equals.
        /// </summary>
        USBDeviceList _devices;
        bool _isDisposed = false;
        TcpClient _socket;
        NetworkStream _nstream;
        Thread     _pollingThread;
        /// <summary>
        /// Read by the polling loop before each pass; only Dispose(true) sets it.
        /// </summary>
        bool stopPolling = false;
        public Devices()
        {
            _devices = new USBDeviceList();
            // Created here but not started until discover, so handlers can be attached first.
            _pollingThread = new Thread(this.update);
            _pollingThread.Priority = ThreadPriority.Highest;
            _pollingThread.Name = "Welderen USB-DeviceList";
        }
        public void discover()
        {
            if (_pollingThread != null)
                _pollingThread.Start();
        }
        public void update( )
        {
            uint devicesFound = 0;
            uint devicesFoundNew = 0;
            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;
            FTDI myFtdiDevice = new FTDI();
            while(!stopPolling)
            {
                try
                {
                    USBDeviceList deviceList = new USBDeviceList();
                    ftStatus = myFtdiDevice.GetNumberOfDevices(ref devicesFound);

                    if (devicesFound != 0 && ftStatus == FTDI.FT_STATUS.FT_OK)
                    {
                        // Sized one above the reported count before the driver fills it.
                        FTDI.FT_DEVICE_INFO_NODE[] devicelist = new FTDI.FT_DEVICE_INFO_NODE[devicesFound + 1];

                        ftStatus = myFtdiDevice.GetDeviceList(devicelist);

                        // A failed list read skips to the next pass with nothing reported.
                        if (ftStatus != FTDI.FT_STATUS.FT_OK)
                            continue;

                        Thread.Sleep(100);
                        uint j = 0;
                        // The count is read again before each copy. With two devices, j goes 0
                        // then 1, two entries are added, and the loop ends when j reaches 2.
                        while ((ftStatus = myFtdiDevice.GetNumberOfDevices(ref devicesFoundNew)) == FTDI.FT_STATUS.FT_OK && j < devicesFoundNew)
                        {
                            if (devicesFoundNew > devicesFound)     // detect error: something geht wrong while enumerate devices
                                break;
                            deviceList.Add(new USBDeviceInfo(devicelist[j]));
                            j++;
                            if (devicesFound < j)                   // if all devices are read -> exit loop
                                break;
                            Thread.Sleep(50);
                        }
                    }

                    // If the count now differs from the first reading, the pass is dropped and the
                    // next one starts over, so a half-enumerated list is not reported.
                    ftStatus = myFtdiDevice.GetNumberOfDevices(ref devicesFoundNew);
                    if (devicesFoundNew != devicesFound)
                        continue;
                    if (ftStatus != FTDI.FT_STATUS.FT_OK) continue;
                    // The stored list is replaced only when a handler is attached, so a change
                    // that happens with no handler is still reported once one is set.
                    if (!deviceList.Equals(_devices) && event_Devices_DeviceChanged != null)
                    {
                        _devices = deviceList;
                        event_Devices_DeviceChanged.Invoke(_devices);
                    }
                }
                catch (System.Exception e) { }
            }                        
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Disposing stops the polling loop, while the finalizer path only drops references. The
        /// flag makes any later call do nothing.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!this._isDisposed)
            {
                if (disposing)
                {
                    stopPolling = true;
                    while (_socket != null && _socket.Connected);
                    event_Devices_DeviceChanged = null;
                }
                event_Devices_DeviceChanged = null;
                _devices = null;
                _isDisposed = true;
            }
        }

        ~Devices()
        {
            Dispose(false);
        }
    }
}
