/*
 * Wires a SharedObjects and a UserDeviceConfigurationHelper to each other's events in the
 * constructor, the same way both directions are linked in the app. Every device the helper hands
 * on for display is collected in _shown. Tests push plugged devices in through SharedObjects and
 * return user edits through the helper. They then read config.xml back from the test's data folder
 * after disposal.
 */
using System.Collections.Generic;
using FTD2XX_NET;
using Xunit;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.App.Share;
using ZalsaTia.App.Views;

namespace ZalsaTia.Tests
{
    /// <summary>
    /// UserDeviceConfigurationHelper between SharedObjects and the view, wired as AppController
    /// wires them.
    /// </summary>
    public class DeviceConfigurationTests : System.IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own data folder.
        /// </summary>
        private readonly string _data = TestEnv.NewDataFolder();
        private readonly List<USBDeviceInfo> _shown = new List<USBDeviceInfo>();
        private readonly SharedObjects _shared = new SharedObjects();
        private readonly UserDeviceConfigurationHelper _udch = new UserDeviceConfigurationHelper(null);

        public DeviceConfigurationTests()
        {
            _shared.event_SharedObject_DeviceChanged += _udch.operation_UDCH_DeviceAlreadyConfigured;
            _shared.event_SharedObject_DeviceNeedUserConfiguration += _udch.operation_UDCH_DeviceUserConfiguration;
            _udch.event_UDCH_DevicesChanged += _shared.operation_SharedObject_UserUpdatedData;
            // The list's Add method serves as the handler, so _shown holds, in order, every device
            // sent on to be shown.
            _udch.event_UDCH_userUpdateInfo += _shown.Add;
        }

        public void Dispose()
        {
            // SharedObjects writes config.xml again from its finalizer unless it was disposed
            _shared.Dispose();
        }

        private static USBDeviceList plugged(string chip)
        {
            // One device node with ID 1 and serial "FT1", whose InstanceName is expected to be
            // "1\\FT1".
            return new USBDeviceList() { new USBDeviceInfo(new FTDI.FT_DEVICE_INFO_NODE() { ID = 1, SerialNumber = chip }) };
        }

        [Fact]
        public void ValidatedEntryIsSavedInConfigOnDispose()
        {
            List<string> raised = new List<string>();
            // These handlers are subscribed after the constructor's handlers, so they only record
            // which event fired and in what order.
            _shared.event_SharedObject_DeviceNeedUserConfiguration += d => raised.Add("configure");
            _shared.event_SharedObject_DeviceChanged += d => raised.Add("changed");
            _shared.operation_SharedObject_DevicesChanged(plugged("FT1"));
            USBDeviceInfo device = Assert.Single(_shown);
            // A device that was never configured reaches the view with no name.
            Assert.Null(device.DeviceName);

            device.DeviceName = "Bench 2";
            device.Operator = "Ruth";
            device.DeviceSerialNumber = "CA123456789";
            device.MeasureType = ICheckMeasureType.CAROTENE;
            _udch.operation_UDCH_UserUpdateReady(device, null);
            // an unknown device asks for its configuration; once entered it is only changed
            Assert.Equal(new[] { "configure", "changed" }, raised);
            // Disposing writes config.xml. The class's Dispose calls it again after the test, so a
            // second call must do no harm.
            _shared.Dispose();

            USBDeviceInfo stored = Assert.Single(AppHarness.ReadConfig(_data)._SavedDevices);
            Assert.Equal("1\\FT1", stored.InstanceName);
            Assert.Equal("Bench 2", stored.DeviceName);
            Assert.Equal(ICheckMeasureType.CAROTENE, stored.MeasureType);
        }

        [Fact]
        public void SelectedIndexOutsideTheListHandsNothingOn()
        {
            // Index 1 is past the end of a one-item list and -1 is before it, and an empty list
            // offers nothing. None of the three may reach the view.
            USBDeviceList devices = plugged("FT1");
            _udch.operation_UDCH_UserWantUpdateInfo(devices, 1);
            _udch.operation_UDCH_UserWantUpdateInfo(devices, -1);
            _udch.operation_UDCH_DeviceAlreadyConfigured(new USBDeviceList());
            Assert.Empty(_shown);

            _udch.operation_UDCH_UserWantUpdateInfo(devices, 0);
            // Index 0 hands on the list's own instance, not a copy.
            Assert.Same(devices[0], Assert.Single(_shown));
        }
    }
}
