/*
 * Checks the account settings from start: with a config holding only the accepted terms, the
 * settings page stays shown until a save passes, an invalid e-mail turns its box red, and a valid
 * save moves on to the device page. The config is then read back and the window reopened, to show
 * the saved account skips the settings page.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZalsaTia.App.Share;
using ZalsaTia.View;

namespace ZalsaTia.Tests
{
    /// <summary>
    /// The account settings: required fields, the e-mail rule, saving on close.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// Fresh data folder per test, so no account from another test is found.
        /// </summary>
        private readonly string _data = TestEnv.NewDataFolder();

        private static void type(formMainWindow window, string field, string text)
        {
            AppHarness.Get<Control>(window, field).Text = text;
        }

        private static Control shown(formMainWindow window)
        {
            // The first control in panelDataHolder is the page the window currently shows.
            return AppHarness.Get<Panel>(window, "panelDataHolder").Controls[0];
        }

        [Fact]
        public void IncompleteAccountOpensSettingsUntilSavedValid()
        {
            // Only the terms are accepted and every account field is empty, so start opens the
            // settings page.
            AppHarness.WriteConfig(_data, new ConfigData() { _AGBAccepted = true });
            formMainWindow window = AppHarness.Open();
            try
            {
                Assert.Same(AppHarness.Get<Panel>(window, "panelSettingsData"), shown(window));
                type(window, "textBoxSettings_Country", "Kenya");
                type(window, "textBoxSettings_city", "Nairobi");
                type(window, "textBoxSettings_company", "Lab One");
                // Every other field is valid, so only the e-mail rule can refuse this save.
                type(window, "textBoxSettings_email", "no mail address");
                type(window, "textBoxSurname", "Otieno");
                type(window, "textBoxSettings_name", "Amina");
                AppHarness.Get<ComboBox>(window, "combo_Title").SelectedIndex = 0;

                AppHarness.Click(window, "buttonSettings_save_Click");
                Assert.Equal(Color.IndianRed, AppHarness.Get<TextBox>(window, "textBoxSettings_email").BackColor);
                Assert.Same(AppHarness.Get<Panel>(window, "panelSettingsData"), shown(window));

                type(window, "textBoxSettings_email", "lab@example.org");
                AppHarness.Click(window, "buttonSettings_save_Click");
                // With no device attached, a valid save shows the not-connected device page.
                Assert.Same(AppHarness.Get<Panel>(window, "panel_iCheckInfo_Not_Connected"), shown(window));
            }
            finally
            {
                AppHarness.Close(window);
            }

            // Read after Close, so it holds what the save wrote.
            ConfigData saved = AppHarness.ReadConfig(_data);
            Assert.Equal("lab@example.org", saved._Email);
            Assert.Equal("Otieno", saved._Surname);

            window = AppHarness.Open();
            try
            {
                Assert.Same(AppHarness.Get<Panel>(window, "panel_iCheckInfo_Not_Connected"), shown(window));
            }
            finally
            {
                AppHarness.Close(window);
            }
        }
    }
}
