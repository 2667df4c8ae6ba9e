using System.Windows.Forms;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.View;

namespace ZalsaTia.App.Views
{
    /// <summary>
    /// Passes device information between SharedObjects and the device panel of the view.
    /// </summary>
    public class UserDeviceConfigurationHelper
    {
        public EVENT_UDCH_DevicesChanged event_UDCH_DevicesChanged;
        public EVENT_UDCH_UserUpdateInfo event_UDCH_userUpdateInfo;

        private formMainWindow _View { get; set; }

        public UserDeviceConfigurationHelper(formMainWindow view)
        {
            _View = view;
        }

        #region Event Handlers
        /// <summary>
        /// The view works on the first device of the list, so that one is handed on.
        /// </summary>
        public void operation_UDCH_DeviceAlreadyConfigured(USBDeviceList devices)
        {
            if (devices != null && devices.Count > 0)
                operation_UDCH_UserWantUpdateInfo(devices, 0);
        }

        public void operation_UDCH_DeviceUserConfiguration(USBDeviceList devices)
        {
            operation_UDCH_DeviceAlreadyConfigured(devices);
        }

        /// <summary>
        /// The view has validated the user's entries for this device.
        /// </summary>
        public void operation_UDCH_UserUpdateReady(USBDeviceInfo device, Form uiform)
        {
            if (device != null && event_UDCH_DevicesChanged != null)
                event_UDCH_DevicesChanged(new USBDeviceList() { device });
        }

        public void operation_UDCH_UserWantUpdateInfo(USBDeviceList devices, int selectedIndex)
        {
            if (devices == null || selectedIndex < 0 || selectedIndex >= devices.Count)
                return;
            if (event_UDCH_userUpdateInfo != null)
                event_UDCH_userUpdateInfo(devices[selectedIndex]);
        }
        #endregion
    }
}
