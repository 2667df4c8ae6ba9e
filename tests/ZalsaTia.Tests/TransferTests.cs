/*
 * Checks device detection, device entries and transfers from the program's start: openWithDevice
 * writes the bytes a device sends, opens the window and waits for the device page; enter fills the
 * three entry fields; transfer clicks start and waits for the documents row. The result is then
 * read as the stored DataItem, the saved config, or a reopened window. One test drives Data
 * directly, with no window, to hold its list file locked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using ZalsaTia.App;
using ZalsaTia.App.Data;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.View;

namespace ZalsaTia.Tests
{
    /// <summary>
    /// Device detection, device configuration and data transfer from the program's start, with the
    /// FTDI stand-in fed from a folder of the test's own.
    /// </summary>
    public class TransferTests : IDisposable
    {
        // the stand-in reports VID 0403 / PID 6001 as the device ID
        private const string Chip = "FT12AB34";
        /// <summary>
        /// Instance name of the device as the program sees it, ending with the chip serial.
        /// </summary>
        private const string Instance = "67330049\\" + Chip;
        private readonly string _data = TestEnv.NewDataFolder();
        private readonly string _devices = AppHarness.NewDeviceFolder();

        public void Dispose()
        {
            // Environment variables are process-wide, so this one is cleared for later tests.
            Environment.SetEnvironmentVariable("FTDI_DEVICES", null);
        }

        private formMainWindow openWithDevice(byte[] sends)
        {
            // The file must exist before Open so the device is found at start.
            File.WriteAllBytes(Path.Combine(_devices, Chip), sends);
            formMainWindow window = AppHarness.Open();
            Panel holder = AppHarness.Get<Panel>(window, "panelDataHolder");
            // The connected panel is moved into panelDataHolder once the device is detected.
            Assert.True(AppHarness.Pump(() => connectedPanel(window).Parent == holder, 20), "device panel not shown");
            return window;
        }

        private static Panel connectedPanel(formMainWindow window)
        {
            return AppHarness.Get<Panel>(window, "panel_iCheckInfo_Connected");
        }

        private static AppController controller(formMainWindow window)
        {
            return AppHarness.Get<AppController>(window, "_appController");
        }

        private static void enter(formMainWindow window, string name, string op, string serial)
        {
            AppHarness.Get<TextBox>(window, "textBoxConfigurationName").Text = name;
            AppHarness.Get<TextBox>(window, "textBoxOperator").Text = op;
            AppHarness.Get<MaskedTextBox>(window, "maskedtextBoxConfigurationSerialNumber").Text = serial;
        }

        /// <summary>
        /// Opens the window with a device that sends these bytes, enters its data, starts the
        /// transfer, waits until the documents list shows its row and closes the window.
        /// </summary>
        private DataItem transfer(byte[] sends, string name, string serial)
        {
            formMainWindow window = openWithDevice(sends);
            try
            {
                enter(window, name, "Ruth", serial);
                return transfer(window);
            }
            finally
            {
                AppHarness.Close(window);
            }
        }

        private static DataItem transfer(formMainWindow window)
        {
            AppHarness.Click(window, "buttonReaderStartTransfer_Click");
            ListView list = AppHarness.Get<ListView>(window, "listViewDocuments");
            Panel holder = AppHarness.Get<Panel>(window, "panelDataHolder");
            // Both conditions must hold: one row in the list and the list shown as the current
            // page.
            Assert.True(AppHarness.Pump(() => list.Items.Count == 1 && list.Parent == holder, 30), "transfer did not reach the documents list");
            // Exactly one DataItem, since every caller starts from a fresh data folder.
            return Assert.Single(controller(window).getDataItemList());
        }

        [Fact]
        public void KnownDeviceShowsItsSavedData()
        {
            AppHarness.SeedConfig(_data, new USBDeviceInfo(Instance, "USB", Chip, true)
            { DeviceName = "Bench 2", Operator = "Ruth", DeviceSerialNumber = "IR123456789", MeasureType = ICheckMeasureType.IRON });
            // A single byte is enough to make the device present; no transfer is started.
            formMainWindow window = openWithDevice(new byte[] { 1 });
            try
            {
                USBDeviceList devices = AppHarness.Get<USBDeviceList>(window, "_devices");
                Assert.Equal(Chip, Assert.Single(devices).ChipSerialNumber);
                // The saved entries are filled in after the panel appears, so the name is polled.
                Assert.True(AppHarness.Pump(() => AppHarness.Get<TextBox>(window, "textBoxConfigurationName").Text == "Bench 2", 5));
                Assert.Equal("Ruth", AppHarness.Get<TextBox>(window, "textBoxOperator").Text);
                Assert.Equal("IR123456789", AppHarness.Get<MaskedTextBox>(window, "maskedtextBoxConfigurationSerialNumber").Text);
                Assert.Equal("Iron", AppHarness.Get<Label>(window, "label_measureType").Text);
            }
            finally
            {
                AppHarness.Close(window);
            }
        }

        [Fact]
        public void InvalidDeviceEntriesTurnRedAndStartNoTransfer()
        {
            AppHarness.SeedConfig(_data);
            formMainWindow window = openWithDevice(new byte[] { 1 });
            try
            {
                // An empty name and a six-character serial are invalid; the operator is valid and
                // must stay unmarked.
                enter(window, "", "Ruth", "IR1234");
                AppHarness.Click(window, "buttonReaderStartTransfer_Click");

                Assert.Equal(Color.IndianRed, AppHarness.Get<TextBox>(window, "textBoxConfigurationName").BackColor);
                Assert.Equal(Color.IndianRed, AppHarness.Get<MaskedTextBox>(window, "maskedtextBoxConfigurationSerialNumber").BackColor);
                Assert.NotEqual(Color.IndianRed, AppHarness.Get<TextBox>(window, "textBoxOperator").BackColor);
                AppController app = controller(window);
                // Nothing was saved and no device was handed to the transmission controller, so no
                // transfer began.
                Assert.Empty(app._SharedObjects._data._SavedDevices);
                Assert.Null(AppHarness.Get<USBDeviceInfo>(AppHarness.Get<object>(app, "_TransmissionController"), "_device"));
            }
            finally
            {
                AppHarness.Close(window);
            }
        }

        [Fact]
        public void T3TransferIsStoredListedAndKeptAcrossRestarts()
        {
            AppHarness.SeedConfig(_data);
            // The CSV carries a leading Matrix column; sample and concentration are still read by
            // their headers.
            string csv = "Matrix,Date,Batch,Sample,Iron\r\n" +
                         "Blood,01.02.24 10:00:00,1,1,4.5\r\n" +
                         "Blood,01.02.24 10:05:00,1,2,5.0\r\n";
            DataItem item = transfer(Encoding.ASCII.GetBytes(csv), "Bench 2", "IR123456789");

            List<MeasureItem> rows = Data.DeSerializeMeasurementStatic(item);
            Assert.Equal(new[] { "1", "2" }, rows.Select(r => r.sample));
            // The concentration keeps its text as sent, "5.0", not a reformatted number.
            Assert.Equal("5.0", rows[1].concentration);
            // No measure type was entered, so IRON comes from the transfer itself.
            Assert.Equal(ICheckMeasureType.IRON, item.Device.MeasureType);

            // The transfer saved the device with the entered name and serial under its instance
            // name.
            USBDeviceInfo device = Assert.Single(AppHarness.ReadConfig(_data)._SavedDevices);
            Assert.Equal(Instance, device.InstanceName);
            Assert.Equal("Bench 2", device.DeviceName);
            Assert.Equal("IR123456789", device.DeviceSerialNumber);

            // the documents list is kept across a restart
            File.Delete(Path.Combine(_devices, Chip));
            formMainWindow window = AppHarness.Open();
            try
            {
                ListView list = AppHarness.Get<ListView>(window, "listViewDocuments");
                ListViewItem row = Assert.Single(list.Items.Cast<ListViewItem>());
                Assert.Equal(new[] { "Iron", "IR123456789", "Bench 2", "Ruth" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(s => s.Text));
            }
            finally
            {
                AppHarness.Close(window);
            }
        }

        /// <summary>
        /// A list file that can't be written, here held open by another, keeps the new transfer in
        /// the list.
        /// </summary>
        [Fact]
        public void TransferStaysListedWhenTheListFileIsLocked()
        {
            // No window and no config: Data writes datalist.xml in the data folder itself.
            Data data = new Data();
            USBDeviceInfo device = new USBDeviceInfo(Instance, "USB", Chip, true);
            byte[] csv = Encoding.ASCII.GetBytes("Date,Batch,Sample,Iron\r\n01.02.24 10:00:00,1,1,4.5\r\n");
            foreach (byte b in csv) data.operation_Data_newDataAvailable(b);
            data.operation_Data_TransmissionEnded(true, device);
            // FileShare.None keeps the second save from writing the list file while this stream is
            // open.
            using (new FileStream(Path.Combine(_data, "datalist.xml"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                foreach (byte b in csv) data.operation_Data_newDataAvailable(b);
                data.operation_Data_TransmissionEnded(true, device);
            }
            // Both transfers are still in memory although the file kept only the first.
            Assert.Equal(2, data._data_dataList.Count);
        }

        [Fact]
        public void T1TransferIsDecodedAsBinaryRecords()
        {
            AppHarness.SeedConfig(_data);
            // The date bytes read digit for digit, as asserted below: 0x15, 0x03, 0x24, 0x13,
            // 0x45, 0x59 gives 15.03.24 13:45:59.
            List<byte> records = DecodeTests.T1Record(0x15, 0x03, 0x24, 0x13, 0x45, 0x59, 300, 4.25f);
            records.AddRange(DecodeTests.T1Record(0x16, 0x03, 0x24, 0x08, 0x00, 0x00, 310, 3.5f));
            DataItem item = transfer(records.ToArray(), "Bench 1", "ZN123456789");

            List<MeasureItem> rows = Data.DeSerializeMeasurementStatic(item);
            Assert.Equal(new[] { "15.03.24 13:45:59", "16.03.24 08:00:00" }, rows.Select(r => r.datetime));
            // The expected text uses the current culture's float format, matching how the decoded
            // value is written.
            Assert.Equal(3.5f.ToString(), rows[1].concentration);
            Assert.True(File.Exists(Path.Combine(_data, "datalist.xml")));
        }
    }
}
