// Stand-in for the FTDI D2XX driver's managed wrapper and for the device behind it.
// The real driver and a real device can't be had here. A device is a file: the environment
// variable FTDI_DEVICES names a folder, each file in it is one attached device, the file name is
// the chip serial number and the file's bytes are what the device sends once it is opened.
// No folder: no devices. Only the members that ZalsaTia calls are here.
using System;
using System.IO;
using System.Linq;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
            FT_INSUFFICIENT_RESOURCES,
            FT_INVALID_PARAMETER,
            FT_INVALID_BAUD_RATE,
            FT_OTHER_ERROR = 18
        }

        public class FT_DEVICE_INFO_NODE
        {
            public uint ID;
            public string SerialNumber;
        }

        public static class FT_DATA_BITS
        {
            public const byte FT_BITS_8 = 8;
        }

        public static class FT_STOP_BITS
        {
            public const byte FT_STOP_BITS_1 = 0;
        }

        public static class FT_PARITY
        {
            public const byte FT_PARITY_NONE = 0;
        }

        public static class FT_FLOW_CONTROL
        {
            public const ushort FT_FLOW_RTS_CTS = 0x0100;
        }

        // VID 0403, PID 6001: the FTDI chip the devices use.
        private const uint DeviceId = 0x04036001;

        private byte[] _rx;
        private int _rxPos;

        private static string[] attachedDevices()
        {
            string folder = Environment.GetEnvironmentVariable("FTDI_DEVICES");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return new string[0];
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = (uint)attachedDevices().Length;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            string[] devices = attachedDevices();
            if (devicelist.Length < devices.Length)
                return FT_STATUS.FT_INVALID_PARAMETER;
            for (int i = 0; i < devices.Length; i++)
                devicelist[i] = new FT_DEVICE_INFO_NODE { ID = DeviceId, SerialNumber = Path.GetFileName(devices[i]) };
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            string device = attachedDevices().FirstOrDefault(f => Path.GetFileName(f) == serialnumber);
            if (device == null)
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            try
            {
                _rx = File.ReadAllBytes(device);
            }
            catch (IOException)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
            _rxPos = 0;
            return FT_STATUS.FT_OK;
        }

        private FT_STATUS opened()
        {
            return _rx == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        /// <summary>
        /// This stub ignores the settings and only checks that a device is open, whereas the driver
        /// applies them to the chip.
        /// </summary>
        public FT_STATUS SetBaudRate(uint BaudRate)
        {
            return opened();
        }

        public FT_STATUS SetDataCharacteristics(byte DataBits, byte StopBits, byte Parity)
        {
            return opened();
        }

        public FT_STATUS SetFlowControl(ushort FlowControl, byte Xon, byte Xoff)
        {
            return opened();
        }

        public FT_STATUS SetTimeouts(uint ReadTimeout, uint WriteTimeout)
        {
            return opened();
        }

        /// <summary>
        /// Unlike the driver, which sends the bytes to the device, this stub discards them and only
        /// reports them as written.
        /// </summary>
        public FT_STATUS Write(string dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            if (_rx == null)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            numBytesWritten = (uint)Math.Min(numBytesToWrite, dataBuffer.Length);
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetRxBytesAvailable(ref uint RxQueue)
        {
            RxQueue = 0;
            if (_rx == null)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            RxQueue = (uint)(_rx.Length - _rxPos);
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// This stub returns at once with whatever bytes remain, zero at the end of the file,
        /// rather than waiting up to the read timeout for numBytesToRead bytes as the driver does.
        /// </summary>
        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            numBytesRead = 0;
            if (_rx == null)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            int count = (int)Math.Min(Math.Min(numBytesToRead, (uint)dataBuffer.Length), (uint)(_rx.Length - _rxPos));
            Array.Copy(_rx, _rxPos, dataBuffer, 0, count);
            _rxPos += count;
            numBytesRead = (uint)count;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            FT_STATUS status = opened();
            _rx = null;
            return status;
        }
    }
}
