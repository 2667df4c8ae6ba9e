using System;
using System.Drawing;
using System.Windows.Forms;
using ZalsaTia.App.Update;

namespace ZalsaTia.Views.GIS
{
    /// <summary>
    /// Shows the terms. With accept it asks to accept or decline them; with a customer number it
    /// also asks for the GIS serial key and accepts only a key that matches the customer number.
    /// </summary>
    public class AGB : Form
    {
        #region Events
        public agb_OK ok;
        public agb_CANCEL cancel;
        #endregion

        #region Privates
        private bool _accept;
        /// <summary>
        /// true in the GIS licence dialog: the serial key must match _customerNumber
        /// </summary>
        private bool _serialKeyNeeded = false;
        private string _customerNumber;
        /// <summary>
        /// set once ok or cancel has been raised, so closing the window raises nothing more
        /// </summary>
        private bool _answered = false;
        private TextBox _textBoxTerms;
        private TextBox _textBoxSerialKey;
        private Label _labelMessage;
        #endregion

        /// <summary>
        /// terms dialog: accept / decline, or (accept false) read only
        /// </summary>
        public AGB(bool accept)
        {
            _accept = accept;
            initialize();
        }

        /// <summary>
        /// GIS licence dialog: terms and the serial key for the customer number
        /// </summary>
        public AGB(string customerNumber, bool accept)
        {
            _accept = accept;
            _customerNumber = customerNumber;
            _serialKeyNeeded = true;
            initialize();
        }

        #region Layout
        private void initialize()
        {
            this.Text = _serialKeyNeeded ? "GIS licence" : "Terms and conditions";
            this.ClientSize = new Size(640, 480);
            this.MinimumSize = new Size(520, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.FormClosed += AGB_FormClosed;

            _textBoxTerms = new TextBox();
            _textBoxTerms.Name = "textBoxTerms";
            _textBoxTerms.Multiline = true;
            _textBoxTerms.ReadOnly = true;
            _textBoxTerms.ScrollBars = ScrollBars.Vertical;
            _textBoxTerms.Dock = DockStyle.Fill;
            // no focus on open, so the text is not shown selected
            _textBoxTerms.TabStop = false;
            _textBoxTerms.Text = Properties.Resources.Lizenz___ZalsaTia_RQ_EN_V5 ?? string.Empty;

            Panel panelBottom = new Panel();
            // full width before the anchored buttons go in
            panelBottom.Size = new Size(this.ClientSize.Width, _serialKeyNeeded ? 76 : 44);
            panelBottom.Dock = DockStyle.Bottom;

            int top = 8;
            if (_serialKeyNeeded)
            {
                Label labelSerialKey = new Label();
                labelSerialKey.Text = "Serial key:";
                labelSerialKey.AutoSize = true;
                labelSerialKey.Location = new Point(10, 12);
                panelBottom.Controls.Add(labelSerialKey);

                _textBoxSerialKey = new TextBox();
                _textBoxSerialKey.Name = "textBoxSerialKey";
                _textBoxSerialKey.Location = new Point(90, 8);
                _textBoxSerialKey.Width = 300;
                panelBottom.Controls.Add(_textBoxSerialKey);

                _labelMessage = new Label();
                _labelMessage.Name = "labelMessage";
                _labelMessage.ForeColor = Color.Red;
                _labelMessage.AutoSize = true;
                _labelMessage.Location = new Point(10, 48);
                panelBottom.Controls.Add(_labelMessage);
                top = 40;
            }

            if (_accept)
            {
                panelBottom.Controls.Add(newButton("buttonDecline", "Decline", 100, top, buttonClose_Click));
                panelBottom.Controls.Add(newButton("buttonAccept", "Accept", 200, top, buttonAccept_Click));
            }
            else
            {
                panelBottom.Controls.Add(newButton("buttonClose", "Close", 100, top, buttonClose_Click));
            }

            this.Controls.Add(_textBoxTerms);
            this.Controls.Add(panelBottom);
        }

        /// <summary>
        /// button anchored to the right, its left edge right pixels from the panel's right edge
        /// </summary>
        private Button newButton(string name, string text, int right, int top, EventHandler click)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Size = new Size(90, 28);
            button.Location = new Point(this.ClientSize.Width - right, top);
            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button.Click += click;
            return button;
        }
        #endregion

        #region Event Handlers
        private void buttonAccept_Click(object sender, EventArgs e)
        {
            string serialKey = string.Empty;
            if (_serialKeyNeeded)
            {
                serialKey = _textBoxSerialKey.Text;
                if (!MD5Helper.verifyMd5Hash(_customerNumber, serialKey.Replace("-", "")))
                {
                    _labelMessage.Text = "The serial key is not valid for this customer number.";
                    return;
                }
            }
            _answered = true;
            if (ok != null) ok(serialKey);
            this.Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Decline (Close) or closing the window: cancel, unless read only or accepted
        /// </summary>
        private void AGB_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!_accept || _answered) return;
            _answered = true;
            if (cancel != null) cancel();
        }
        #endregion
    }
}
