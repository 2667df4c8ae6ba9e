using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;
using ZalsaTia.App.Share;
using ZalsaTia.View;

namespace ZalsaTia.Tests
{
    public class MainWindowTests
    {
        private formMainWindow _form;

        private T field<T>(string name)
        {
            return (T)typeof(formMainWindow).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
        }

        private void pump(Func<bool> until)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            } while (!until() && watch.ElapsedMilliseconds < 10000);
        }

        /// <summary>
        /// Clicks a navigation button and checks that its panel alone fills the data holder.
        /// </summary>
        private void assertShows(string button, string panel)
        {
            if (button != null) field<Button>(button).PerformClick();
            Panel holder = field<Panel>("panelDataHolder");
            Control shown = field<Control>(panel);
            pump(() => holder.Controls.Count == 1 && holder.Controls[0] == shown);
            Assert.Single(holder.Controls);
            Assert.Same(shown, holder.Controls[0]);
            Assert.Equal(holder.ClientSize, shown.Size);
        }

        [Fact]
        public void NavigationButtonsShowTheirPanelsAndGermanChangesTheTexts()
        {
            string folder = TestEnv.NewDataFolder();
            ConfigData data = new ConfigData
            {
                _AGBAccepted = true, _Language = "English", _Title = "Mr", _Name = "Anna", _Surname = "Muster",
                _Email = "anna@lab.example", _Company = "Lab", _City = "Berlin", _Country = "Germany"
            };
            using (StreamWriter writer = new StreamWriter(Path.Combine(folder, "config.xml")))
                new XmlSerializer(typeof(ConfigData)).Serialize(writer, data);
            string devices = Path.Combine(folder, "ftdi");
            Directory.CreateDirectory(devices);
            Environment.SetEnvironmentVariable("FTDI_DEVICES", devices);

            _form = new formMainWindow();
            try
            {
                _form.Show();
                assertShows(null, "panel_iCheckInfo_Not_Connected");
                Assert.Equal("ZalsaTia", _form.Text);

                assertShows("buttonSettings", "panelSettingsData");
                assertShows("buttonLoadDocuments", "listViewDocuments");
                assertShows("buttonUpdate", "panelFullUpdate");
                Assert.False(field<Panel>("panelUpdate").Enabled);
                assertShows("button_help", "panel_Help");
                assertShows("btn_iCheckInfo", "panel_iCheckInfo_Not_Connected");

                // plugging a device in switches to the connected panel, with its (empty) saved data
                File.WriteAllBytes(Path.Combine(devices, "FT1234AB"), new byte[] { 1 });
                assertShows(null, "panel_iCheckInfo_Connected");
                pump(() => field<TextBox>("textBoxConfigurationName").BackColor == Color.IndianRed);
                MaskedTextBox serial = field<MaskedTextBox>("maskedtextBoxConfigurationSerialNumber");
                serial.Text = "IR123456789";
                Assert.True(serial.MaskFull);
                Assert.Equal("Iron", field<Label>("label_measureType").Text);

                Label serialLabel = field<Label>("label_iCheckNo");
                Assert.Equal("Serial number:", serialLabel.Text);
                field<ComboBox>("comboBoxLanguage").SelectedItem = "German";
                Assert.Equal("Seriennummer:", serialLabel.Text);
            }
            finally
            {
                _form.Close();
                _form.Dispose();
                Environment.SetEnvironmentVariable("FTDI_DEVICES", null);
            }
        }
    }
}
