/*
 * Opens a measuring device's FTDI chip, configures it for serial transfer and passes the received
 * bytes to subscribers through delegate properties. operation_TC_TransmissionBeginOn hands T3
 * devices to ReadDataFromT3, which configures the chip and raises
 * event_TC_NeedTransmissionToStart. For non-CHROMA devices it also writes a command, then starts a
 * thread that waits for the first byte. That thread starts operation_TC_DataRecieved, which raises
 * event_TC_TransmissionStarted, forwards bytes one at a time, and finally closes the chip and
 * raises event_TC_TransmissionEnded. The FTDI handle and the device are kept in fields shared by
 * these threads, and every event runs on a worker thread.
 */
using ZalsaTia.App.Devices.USBSerialDevices;
using FTD2XX_NET;
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace ZalsaTia.App.Devices {
    /// <summary>
    /// handles communication between application and devices hiding the api access from visibility
    /// </summary>
    public class TransmissionController : IDisposable {

        int _baudRate;
        string _portName;
        StopBits _stopBits;
        int _dataBits;
        Parity _parity;
        SerialPort _serialPort;
        Thread _dataReaderThread;
        FTDI _myFtdiDevice;
        USBDeviceInfo _device;

        private EVENT_TC_NeedTransmissionToStart _needTransmissionToStart;

        /// <summary>
        /// Each property wraps a single delegate field. Assigning replaces the handler, and a null
        /// value means the event is skipped.
        /// </summary>
        public EVENT_TC_NeedTransmissionToStart event_TC_NeedTransmissionToStart
        {
            get { return _needTransmissionToStart; }
            set { _needTransmissionToStart = value; }
          }

        private EVENT_TC_TransmissionStarted _transmissionStarted;

        public EVENT_TC_TransmissionStarted event_TC_TransmissionStarted
        {
            get { return _transmissionStarted; }
            set { _transmissionStarted = value; }
          }

        private EVENT_TC_TransmissionProceededTo _transmissionProceededTo;
        private EVENT_TC_TransmissionNewDataAvailable _transmissionNewDataAvailable;
        private EVENT_TC_TransmissionEnded _transmissionEnded;
        private EVENT_TC_TransmissionWait _transmissionWait;

        public EVENT_TC_TransmissionProceededTo event_TC_TransmissionProceededTo
        {
            get { return _transmissionProceededTo; }
            set { _transmissionProceededTo = value; }
          }

        public EVENT_TC_TransmissionNewDataAvailable event_TC_TransmissionNewDataAvailable
        {
            get { return _transmissionNewDataAvailable; }
            set { _transmissionNewDataAvailable = value; }
          }

        public EVENT_TC_TransmissionEnded event_TC_TransmissionEnded
        {
            get { return _transmissionEnded; }
            set { _transmissionEnded = value; }
          }

        public EVENT_TC_TransmissionWait event_TC_TransmissionWait
        {
            get { return _transmissionWait; }
            set { _transmissionWait = value; }
          }
        bool _isDisposed = false;
        public TransmissionController( )
        {

        }
        /// <summary>
        /// Only T3 devices start a transfer; T4 and any other type return without doing anything.
        /// </summary>
        public void operation_TC_TransmissionBeginOn ( USBDeviceInfo device )
        {
            switch (device.DeviceType)
            {
                case ICheckDevice.T3:
                    ReadDataFromT3( device );
                    break;
                case ICheckDevice.T4:
                    break;
            }
        }
        /// <summary>
        /// Takes object because it is started as a parameterized thread with the FTDI handle. It
        /// polls every 50 ms until at least one byte is waiting or the status read fails, and it
        /// starts the reader in both cases.
        /// </summary>
        void waitForSerialPortData ( object data )
        {
            uint bytestoread = 0;
            while (((FTDI)data).GetRxBytesAvailable(ref bytestoread) == FTDI.FT_STATUS.FT_OK && bytestoread < 1)
            {
                Thread.Sleep(50);
            }
            _dataReaderThread = new Thread(this.operation_TC_DataRecieved);
            _dataReaderThread.Start();
        }
        /// <summary>
        /// Opens the chip by its serial number. While the open fails it retries, up to 11 attempts
        /// with 100 ms pauses (about 1.1 s in all). A failure in any later configuration step
        /// closes the chip and returns at once without retrying.
        /// </summary>
        void ReadDataFromT3 (USBDeviceInfo device)
        {
            // Kept so the reader thread can pass the device to event_TC_TransmissionEnded.
            this._device = device;
            int sleeped = 0;
            // A new handle replaces any earlier one in the shared field that the reader thread
            // uses.
            _myFtdiDevice = new FTDI();
            FTDI.FT_STATUS ftStatus;
            do {

                ftStatus = _myFtdiDevice.OpenBySerialNumber(device.ChipSerialNumber);
                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                {
                    // The chip is set to 38400 baud, 8 data bits, 1 stop bit, no parity and
                    // RTS/CTS hardware flow control.
                    ftStatus = _myFtdiDevice.SetBaudRate(38400);
                    if (ftStatus != FTDI.FT_STATUS.FT_OK) { _myFtdiDevice.Close(); return; }
                    ftStatus = _myFtdiDevice.SetDataCharacteristics(
                        FTDI.FT_DATA_BITS.FT_BITS_8,
                        FTDI.FT_STOP_BITS.FT_STOP_BITS_1,
                        FTDI.FT_PARITY.FT_PARITY_NONE);
                    if (ftStatus != FTDI.FT_STATUS.FT_OK) { _myFtdiDevice.Close(); return; }

                    ftStatus = _myFtdiDevice.SetFlowControl(FTDI.FT_FLOW_CONTROL.FT_FLOW_RTS_CTS, 0x11, 0x13);
                    if (ftStatus != FTDI.FT_STATUS.FT_OK) { _myFtdiDevice.Close(); return; }

                    // Read timeout of 5000 ms and write timeout of 0, in the order the driver
                    // takes them.
                    ftStatus = _myFtdiDevice.SetTimeouts(5000, 0);
                    if (ftStatus != FTDI.FT_STATUS.FT_OK) { _myFtdiDevice.Close(); return; }

                    // Raised only after every setting has succeeded, and before anything is
                    // written.
                    if (event_TC_NeedTransmissionToStart != null)
                        event_TC_NeedTransmissionToStart.Invoke();

                    // CHROMA devices are only listened to. Other devices are first sent the
                    // three-character command and given 100 ms before listening starts.
                    if (device.MeasureType == ICheckMeasureType.CHROMA)
                    {
                        Thread dataReader = new Thread(this.waitForSerialPortData);
                        dataReader.Start(this._myFtdiDevice);
                    }
                    else
                    {
                        String command = "d\r\n";
                        uint bytesWriten = 0;
                        ftStatus = _myFtdiDevice.Write(command, command.Length, ref bytesWriten);
                        if (ftStatus != FTDI.FT_STATUS.FT_OK) { _myFtdiDevice.Close(); return; }
                        Thread.Sleep(100);
                        Thread dataReader = new Thread(this.waitForSerialPortData);
                        dataReader.Start(this._myFtdiDevice);
                    }
                }
                else {
                    // Only a failed open counts toward the retry limit.
                    sleeped++;
                    Thread.Sleep(100);
                }
            } while (ftStatus != FTDI.FT_STATUS.FT_OK && sleeped <= 10);   
        }

        void operation_TC_DataRecieved()
        {
            byte[] result = new byte[1];
            uint rxBytes = 0;
            uint bytesRead = 0;
            // Counts consecutive empty polls. At 50 ms each, 100 of them end the transfer after
            // about 5 s with no data.
            int timeout = 0;
            FTDI.FT_STATUS status = FTDI.FT_STATUS.FT_OK;
            if ( event_TC_TransmissionStarted != null)
                event_TC_TransmissionStarted.Invoke();
            try
            {
                while ( timeout < 100)
                {
                    // A failed status read is treated the same as an empty buffer.
                    if ( (status = _myFtdiDevice.GetRxBytesAvailable(ref rxBytes)) != FTDI.FT_STATUS.FT_OK || rxBytes == 0)
                    {
                        timeout++;
                        Thread.Sleep(50);
                        continue;
                    } else {
                        // Every byte in result is raised as its own NewDataAvailable event, in
                        // order.
                        status = _myFtdiDevice.Read(result, rxBytes, ref bytesRead);
                        foreach (byte oneByte in result)
                        {
                            if (event_TC_TransmissionNewDataAvailable != null)
                                event_TC_TransmissionNewDataAvailable.Invoke(oneByte);
                        }
                        // Any successful read restarts the idle count.
                        timeout = 0;
                    }
                    
                }
                // Reached after the idle limit. The handler gets true and the device before the
                // chip is closed.
                LOG.LOG.Log("read timeout");
                if (event_TC_TransmissionEnded != null)
                    event_TC_TransmissionEnded.Invoke(true, _device);
                status = _myFtdiDevice.Close();
            }
            catch (System.Exception e)
            {
                // On an exception the chip is closed first, and the handler then gets false.
                LOG.LOG.Log("Exception", " on Transmission " + e);
                _myFtdiDevice.Close();
                if (event_TC_TransmissionEnded != null)
                    event_TC_TransmissionEnded.Invoke(false, _device);
            }

            return;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The serial port is closed only when a reader thread was also created; both references
        /// are cleared either way.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!this._isDisposed)
            {
                if (disposing)
                {
                    if (_dataReaderThread != null)
                        if (_serialPort != null)
                        {
                            _serialPort.Close();
                            _serialPort.Dispose();
                        }
                }
                _dataReaderThread = null;
                _serialPort = null;
            }
        }
        ~TransmissionController()
        {
            Dispose(false);
        }
    }
}
