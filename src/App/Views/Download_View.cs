/*
 * Builds a fixed-size dialog in code with a status label, a 0 to 100 progress bar and a Cancel
 * button. The owner updates the label through PartXofY and the bar through ProgressChanged, and
 * subscribes to event_DV_cancelDownloading, which the Cancel button raises; the dialog does not
 * close itself on cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalsaTia.App.Views
{
    /// <summary>
    /// Shows the update download: which file of how many, its progress, and a cancel button.
    /// </summary>
    public class Download_View : Form
    {
        #region Events
        /// <summary>
        /// Raised on each Cancel click; with no subscriber the click does nothing.
        /// </summary>
        public EVENT_DV_CancelDownloading event_DV_cancelDownloading;
        #endregion

        #region Privates
        private Label _labelPart;
        private ProgressBar _progressBar;
        #endregion

        public Download_View()
        {
            this.Text = "Update";
            this.ClientSize = new Size(420, 120);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MinimizeBox = false;
            this.MaximizeBox = false;

            _labelPart = new Label();
            _labelPart.Name = "labelPart";
            _labelPart.Text = "Downloading ...";
            _labelPart.AutoSize = true;
            _labelPart.Location = new Point(12, 14);

            _progressBar = new ProgressBar();
            _progressBar.Name = "progressBar";
            _progressBar.Minimum = 0;
            // Maximum 100 matches the percentage that ProgressChanged takes.
            _progressBar.Maximum = 100;
            _progressBar.Location = new Point(12, 40);
            _progressBar.Size = new Size(396, 24);

            Button buttonCancel = new Button();
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Cancel";
            buttonCancel.Size = new Size(90, 28);
            buttonCancel.Location = new Point(318, 80);
            buttonCancel.Click += buttonCancel_Click;

            this.Controls.Add(_labelPart);
            this.Controls.Add(_progressBar);
            this.Controls.Add(buttonCancel);
        }

        #region Operations
        /// <summary>
        /// shows that file x of y is loading
        /// </summary>
        public void PartXofY(int x, int y)
        {
            // For example PartXofY(2, 5) shows "Downloading file 2 of 5"; the label is AutoSize,
            // so it widens to fit the text.
            _labelPart.Text = "Downloading file " + x + " of " + y;
        }

        /// <summary>
        /// moves the progress bar to percentage (0 - 100)
        /// </summary>
        public void ProgressChanged(int percentage)
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException for a value outside 0 to 100,
            // so callers must keep the percentage in that range.
            _progressBar.Value = percentage;
        }
        #endregion

        #region Event Handlers
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (event_DV_cancelDownloading != null) event_DV_cancelDownloading();
        }
        #endregion
    }
}
