/*
 * Drives AGB in its three forms (accepting terms, read-only terms and licence key entry), plus
 * Download_View. Each form is shown modeless, its buttons are found by name and pressed, and the
 * test counts the ok and cancel events and checks whether the form was disposed. One test checks
 * MD5Helper.VerifyFileHash against the bytes of a file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalsaTia.App;
using ZalsaTia.App.Update;
using ZalsaTia.App.Views;
using ZalsaTia.View;
using ZalsaTia.Views.GIS;

namespace ZalsaTia.Tests
{
    /// <summary>
    /// The terms / GIS licence dialog, the download dialog and the MD5 file check.
    /// Dialogs are shown modeless (ShowDialog would block) and their buttons pressed.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// The true argument searches nested controls as well. A button that is not there makes the
        /// [0] index throw.
        /// </summary>
        private static void click(Form form, string buttonName)
        {
            ((Button)form.Controls.Find(buttonName, true)[0]).PerformClick();
        }

        [Fact]
        public void TermsAcceptSetsAgbAcceptedThroughMainWindowHandler()
        {
            // The returned path is not needed; the call is made only for its effect on where the
            // window keeps its data.
            TestEnv.NewDataFolder();
            formMainWindow view = new formMainWindow();
            AppController controller = (AppController)typeof(formMainWindow)
                .GetField("_appController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            try
            {
                // No config.xml was seeded, so the terms start out not accepted.
                Assert.False(controller._SharedObjects._data._AGBAccepted);
                // wired as checkBoxAGB_CheckedChanged wires it
                AGB agb = new AGB(true);
                // The window's private agb_ok method is bound as the handler, so an accept takes
                // the window's own route to the controller.
                agb.ok += (agb_OK)Delegate.CreateDelegate(typeof(agb_OK), view, "agb_ok");
                agb.Show();
                click(agb, "buttonAccept");
                Assert.True(controller._SharedObjects._data._AGBAccepted);
                // Accepting also disposes the dialog.
                Assert.True(agb.IsDisposed);
            }
            finally
            {
                controller.Dispose();
                view.Dispose();
            }
        }

        [Fact]
        public void TermsDeclineRaisesCancel()
        {
            int oks = 0, cancels = 0;
            AGB agb = new AGB(true);
            agb.ok += key => oks++;
            agb.cancel += () => cancels++;
            agb.Show();
            click(agb, "buttonDecline");
            Assert.Equal(0, oks);
            Assert.Equal(1, cancels);
            Assert.True(agb.IsDisposed);
        }

        [Fact]
        public void ReadOnlyTermsRaiseNothing()
        {
            int events = 0;
            // The read-only form has no Accept button, and closing it raises neither event.
            AGB agb = new AGB(false);
            agb.ok += key => events++;
            agb.cancel += () => events++;
            agb.Show();
            Assert.Empty(agb.Controls.Find("buttonAccept", true));
            click(agb, "buttonClose");
            Assert.Equal(0, events);
            Assert.True(agb.IsDisposed);
        }

        [Fact]
        public void GisDialogRefusesWrongAndEmptyKey()
        {
            int oks = 0, cancels = 0;
            AGB agb = new AGB("4711", true);
            agb.ok += key => oks++;
            agb.cancel += () => cancels++;
            agb.Show();
            try
            {
                // A well-formed but wrong key and an empty key must each leave the dialog open
                // with a message.
                foreach (string key in new[] { "0123-4567-89AB-CDEF-0123-4567-89AB-CDEF", "" })
                {
                    Label message = (Label)agb.Controls.Find("labelMessage", true)[0];
                    // The message is cleared before each try, so NotEqual proves that this click
                    // wrote it.
                    message.Text = "";
                    agb.Controls.Find("textBoxSerialKey", true)[0].Text = key;
                    click(agb, "buttonAccept");
                    Assert.False(agb.IsDisposed);
                    Assert.NotEqual("", message.Text);
                }
                Assert.Equal(0, oks);
                Assert.Equal(0, cancels);
            }
            finally
            {
                // No button closed this dialog, so it is disposed here.
                agb.Dispose();
            }
        }

        [Fact]
        public void VerifyFileHashMatchesOnlyTheUnchangedFile()
        {
            string file = Path.Combine(TestEnv.NewDataFolder(), "app.bin");
            // not valid UTF-8, so no text input has this hash
            File.WriteAllBytes(file, new byte[] { 0xFF, 0xFE, 0x00, 0x01 });
            // The expected hash is written in upper case here.
            Assert.True(MD5Helper.VerifyFileHash(file, "8AC6321BAFAC4886617BA38078A7819D"));
            File.WriteAllBytes(file, new byte[] { 0xFF, 0xFE, 0x00, 0x02 });
            // With one byte changed and the hash in lower case, the check must fail.
            Assert.False(MD5Helper.VerifyFileHash(file, "8ac6321bafac4886617ba38078a7819d"));
        }

        [Fact]
        public void DownloadViewCancelRaisesCancelDownloading()
        {
            int cancels = 0;
            Download_View view = new Download_View();
            view.event_DV_cancelDownloading += () => cancels++;
            view.Show();
            try
            {
                click(view, "buttonCancel");
                // One click raises the event exactly once.
                Assert.Equal(1, cancels);
            }
            finally
            {
                view.Dispose();
            }
        }
    }
}
