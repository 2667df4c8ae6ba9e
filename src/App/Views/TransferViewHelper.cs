using System.Collections.Generic;
using ZalsaTia.App.Data;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.View;

namespace ZalsaTia.App.Views
{
    /// <summary>
    /// Shows the state of a transmission in the view. Its handlers are raised on the reader
    /// threads; the view methods marshal to the UI thread themselves.
    /// </summary>
    public class TransferViewHelper
    {
        private formMainWindow _View { get; set; }

        public TransferViewHelper(formMainWindow view)
        {
            _View = view;
        }

        #region Event Handlers
        public void operation_NeedTransmissionToStart()
        {
        }

        public void operation_TVH_TransmissionStarted()
        {
            _View.setInactive();
        }

        public void operation_TVH_TransmissionWait()
        {
        }

        public void operation_TVH_TransmissionProceededTo(int percentage)
        {
        }

        public void operation_TVH_TransmissionEnded(bool succes, USBDeviceInfo device)
        {
            _View.operation_device_transmission_ended(succes, device);
            _View.setActive();
        }

        public void operation_TVH_DataReciveEnded(List<MeasureItem> data)
        {
        }
        #endregion
    }
}
