/*
 * Opens the main window on a seeded config and an empty device folder, with no device attached. It
 * clicks each navigation button and reads private members to check that the named panel becomes
 * the only control in panelDataHolder and fills its client area. It then switches comboBoxLanguage
 * to German and checks that a label's text changes.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalsaTia.View;

namespace ZalsaTia.Tests
{
    /// <summary>
    /// The window's resources: each navigation button shows its panel, filling the data holder,
    /// and the language files change the texts.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Clicks a navigation button and checks that its panel alone fills the data holder.
        /// </summary>
        private static void assertShows(formMainWindow window, string button, string panel)
        {
            // A null button checks what is shown without a click, which covers the panel shown at
            // start.
            if (button != null) AppHarness.Get<Button>(window, button).PerformClick();
            Panel holder = AppHarness.Get<Panel>(window, "panelDataHolder");
            Control shown = AppHarness.Get<Control>(window, panel);
            // Pump's result is ignored. The wait of up to 10 seconds only gives the window time to
            // swap panels, and the asserts below report any failure.
            AppHarness.Pump(() => holder.Controls.Count == 1 && holder.Controls[0] == shown, 10);
            Assert.Same(shown, Assert.Single(holder.Controls.Cast<Control>()));
            Assert.Equal(holder.ClientSize, shown.Size);
        }

        [Fact]
        public void NavigationButtonsShowTheirPanelsAndGermanChangesTheTexts()
        {
            AppHarness.SeedConfig(TestEnv.NewDataFolder());
            // The device folder is empty, so no device is attached and the not-connected panel is
            // expected.
            AppHarness.NewDeviceFolder();
            formMainWindow window = AppHarness.Open();
            try
            {
                assertShows(window, null, "panel_iCheckInfo_Not_Connected");
                Assert.Equal("ZalsaTia", window.Text);

                assertShows(window, "buttonSettings", "panelSettingsData");
                assertShows(window, "buttonLoadDocuments", "listViewDocuments");
                assertShows(window, "buttonUpdate", "panelFullUpdate");
                Assert.False(AppHarness.Get<Panel>(window, "panelUpdate").Enabled);
                assertShows(window, "button_help", "panel_Help");
                assertShows(window, "btn_iCheckInfo", "panel_iCheckInfo_Not_Connected");

                Label serialLabel = AppHarness.Get<Label>(window, "label_iCheckNo");
                Assert.Equal("Serial number:", serialLabel.Text);
                // Setting SelectedItem must change the label at once, without any pumping.
                AppHarness.Get<ComboBox>(window, "comboBoxLanguage").SelectedItem = "German";
                Assert.Equal("Seriennummer:", serialLabel.Text);
            }
            finally
            {
                AppHarness.Close(window);
                // Clears the variable NewDeviceFolder set, so it does not carry over to other
                // tests in the same process.
                System.Environment.SetEnvironmentVariable("FTDI_DEVICES", null);
            }
        }
    }
}
