namespace ZalsaTia.View
{
    partial class formMainWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMainWindow));
            this.tabPageHoldings = new System.Windows.Forms.TabPage();
            this.panelSettingsData = new System.Windows.Forms.Panel();
            this.combo_Title = new System.Windows.Forms.ComboBox();
            this.btnAGBLesen = new System.Windows.Forms.Button();
            this.textBoxSurname = new System.Windows.Forms.TextBox();
            this.label_surname = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.label_language = new System.Windows.Forms.Label();
            this.label_customerNo = new System.Windows.Forms.Label();
            this.checkBoxAGB = new System.Windows.Forms.CheckBox();
            this.label_Country = new System.Windows.Forms.Label();
            this.label_company = new System.Windows.Forms.Label();
            this.checkBox_GIS = new System.Windows.Forms.CheckBox();
            this.label_city = new System.Windows.Forms.Label();
            this.textBoxSettings_CustomerNumber = new System.Windows.Forms.TextBox();
            this.label_street = new System.Windows.Forms.Label();
            this.label_title = new System.Windows.Forms.Label();
            this.buttonSettings_save = new System.Windows.Forms.Button();
            this.label_phone = new System.Windows.Forms.Label();
            this.textBoxSettings_email = new System.Windows.Forms.TextBox();
            this.label_firstName = new System.Windows.Forms.Label();
            this.textBoxSettings_name = new System.Windows.Forms.TextBox();
            this.label_email = new System.Windows.Forms.Label();
            this.textBoxSettings_phone = new System.Windows.Forms.TextBox();
            this.textBoxSettings_Country = new System.Windows.Forms.TextBox();
            this.textBoxSettings_company = new System.Windows.Forms.TextBox();
            this.textBoxSettings_street = new System.Windows.Forms.TextBox();
            this.textBoxSettings_city = new System.Windows.Forms.TextBox();
            this.tabPageReader = new System.Windows.Forms.TabPage();
            this.panelDataHolder = new System.Windows.Forms.Panel();
            this.listViewDocuments = new System.Windows.Forms.ListView();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonDocumentsOpenPDF = new System.Windows.Forms.Button();
            this.btnGIS = new System.Windows.Forms.Button();
            this.buttonDocumentsOpenExcel = new System.Windows.Forms.Button();
            this.buttonDocumentsOpenCSV = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.btn_iCheckInfo = new System.Windows.Forms.Button();
            this.button_help = new System.Windows.Forms.Button();
            this.buttonLoadDocuments = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.tabControlMainView = new System.Windows.Forms.TabControl();
            this.tabHelpPage = new System.Windows.Forms.TabPage();
            this.panel_Help = new System.Windows.Forms.Panel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.link_tech_supp = new System.Windows.Forms.LinkLabel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label_outOfVials = new System.Windows.Forms.Label();
            this.label_techSupport = new System.Windows.Forms.Label();
            this.label_callUs = new System.Windows.Forms.Label();
            this.label_help_you = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tabiCheckInfo_NotConnected = new System.Windows.Forms.TabPage();
            this.panel_iCheckInfo_Not_Connected = new System.Windows.Forms.Panel();
            this.label_detecting_take_5Minutes = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label_please_connect_iCheck = new System.Windows.Forms.Label();
            this.tabiCheckInfo_Connected = new System.Windows.Forms.TabPage();
            this.panel_iCheckInfo_Connected = new System.Windows.Forms.Panel();
            this.label_MeasureType_Info = new System.Windows.Forms.Label();
            this.label_projectName = new System.Windows.Forms.Label();
            this.label_Operator = new System.Windows.Forms.Label();
            this.label_iCheckNo = new System.Windows.Forms.Label();
            this.textbox_typeIcheckInformation = new System.Windows.Forms.TextBox();
            this.buttonReaderStartTransfer = new System.Windows.Forms.Button();
            this.label_measureType = new System.Windows.Forms.Label();
            this.pictureBoxUSB = new System.Windows.Forms.PictureBox();
            this.textBoxConfigurationName = new System.Windows.Forms.TextBox();
            this.maskedtextBoxConfigurationSerialNumber = new System.Windows.Forms.MaskedTextBox();
            this.textBoxOperator = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.checkBoxAutoDetect = new System.Windows.Forms.CheckBox();
            this.tabRssNews = new System.Windows.Forms.TabPage();
            this.panelNews = new System.Windows.Forms.Panel();
            this.button_RssLoad = new System.Windows.Forms.Button();
            this.comboBox_Feeds = new System.Windows.Forms.ComboBox();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.label_RSSTitle = new System.Windows.Forms.Label();
            this.tabUpdate = new System.Windows.Forms.TabPage();
            this.panelFullUpdate = new System.Windows.Forms.Panel();
            this.panelUpdate = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lab_noInternet = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelUpdateTextCurrent = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelUpdateTextNewest = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelUpdateViewLatest = new System.Windows.Forms.Label();
            this.panelUpdateViewServerVersion = new System.Windows.Forms.Panel();
            this.labelUpdateViewServer = new System.Windows.Forms.Label();
            this.buttonUpdateUpdate = new System.Windows.Forms.Button();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tabPageHoldings.SuspendLayout();
            this.panelSettingsData.SuspendLayout();
            this.tabPageReader.SuspendLayout();
            this.panelDataHolder.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.tabControlMainView.SuspendLayout();
            this.tabHelpPage.SuspendLayout();
            this.panel_Help.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tabiCheckInfo_NotConnected.SuspendLayout();
            this.panel_iCheckInfo_Not_Connected.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabiCheckInfo_Connected.SuspendLayout();
            this.panel_iCheckInfo_Connected.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUSB)).BeginInit();
            this.tabRssNews.SuspendLayout();
            this.panelNews.SuspendLayout();
            this.tabUpdate.SuspendLayout();
            this.panelFullUpdate.SuspendLayout();
            this.panelUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelUpdateViewServerVersion.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageHoldings
            // 
            this.tabPageHoldings.Controls.Add(this.panelSettingsData);
            resources.ApplyResources(this.tabPageHoldings, "tabPageHoldings");
            this.tabPageHoldings.Name = "tabPageHoldings";
            this.tabPageHoldings.UseVisualStyleBackColor = true;
            // 
            // panelSettingsData
            // 
            this.panelSettingsData.Controls.Add(this.combo_Title);
            this.panelSettingsData.Controls.Add(this.btnAGBLesen);
            this.panelSettingsData.Controls.Add(this.textBoxSurname);
            this.panelSettingsData.Controls.Add(this.label_surname);
            this.panelSettingsData.Controls.Add(this.comboBoxLanguage);
            this.panelSettingsData.Controls.Add(this.label_language);
            this.panelSettingsData.Controls.Add(this.label_customerNo);
            this.panelSettingsData.Controls.Add(this.checkBoxAGB);
            this.panelSettingsData.Controls.Add(this.label_Country);
            this.panelSettingsData.Controls.Add(this.label_company);
            this.panelSettingsData.Controls.Add(this.checkBox_GIS);
            this.panelSettingsData.Controls.Add(this.label_city);
            this.panelSettingsData.Controls.Add(this.textBoxSettings_CustomerNumber);
            this.panelSettingsData.Controls.Add(this.label_street);
            this.panelSettingsData.Controls.Add(this.label_title);
            this.panelSettingsData.Controls.Add(this.buttonSettings_save);
            this.panelSettingsData.Controls.Add(this.label_phone);
            this.panelSettingsData.Controls.Add(this.textBoxSettings_email);
            this.panelSettingsData.Controls.Add(this.label_firstName);
            this.panelSettingsData.Controls.Add(this.textBoxSettings_name);
            this.panelSettingsData.Controls.Add(this.label_email);
            this.panelSettingsData.Controls.Add(this.textBoxSettings_phone);
            this.panelSettingsData.Controls.Add(this.textBoxSettings_Country);
            this.panelSettingsData.Controls.Add(this.textBoxSettings_company);
            this.panelSettingsData.Controls.Add(this.textBoxSettings_street);
            this.panelSettingsData.Controls.Add(this.textBoxSettings_city);
            resources.ApplyResources(this.panelSettingsData, "panelSettingsData");
            this.panelSettingsData.Name = "panelSettingsData";
            // 
            // combo_Title
            // 
            this.combo_Title.BackColor = System.Drawing.Color.White;
            this.combo_Title.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_Title.FormattingEnabled = true;
            this.combo_Title.Items.AddRange(new object[] {
            resources.GetString("combo_Title.Items")});
            resources.ApplyResources(this.combo_Title, "combo_Title");
            this.combo_Title.Name = "combo_Title";
            this.combo_Title.SelectedIndexChanged += new System.EventHandler(this.textBoxSettings_TextChanged);
            // 
            // btnAGBLesen
            // 
            resources.ApplyResources(this.btnAGBLesen, "btnAGBLesen");
            this.btnAGBLesen.Name = "btnAGBLesen";
            this.btnAGBLesen.UseVisualStyleBackColor = true;
            this.btnAGBLesen.Click += new System.EventHandler(this.btnAGBLesen_Click);
            // 
            // textBoxSurname
            // 
            resources.ApplyResources(this.textBoxSurname, "textBoxSurname");
            this.textBoxSurname.Name = "textBoxSurname";
            this.textBoxSurname.TextChanged += new System.EventHandler(this.textBoxSurname_TextChanged);
            // 
            // label_surname
            // 
            resources.ApplyResources(this.label_surname, "label_surname");
            this.label_surname.Name = "label_surname";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.BackColor = System.Drawing.Color.White;
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Items.AddRange(new object[] {
            resources.GetString("comboBoxLanguage.Items")});
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguage_SelectedIndexChanged);
            // 
            // label_language
            // 
            resources.ApplyResources(this.label_language, "label_language");
            this.label_language.Name = "label_language";
            // 
            // label_customerNo
            // 
            resources.ApplyResources(this.label_customerNo, "label_customerNo");
            this.label_customerNo.Name = "label_customerNo";
            this.label_customerNo.Click += new System.EventHandler(this.label_customerNo_Click);
            // 
            // checkBoxAGB
            // 
            resources.ApplyResources(this.checkBoxAGB, "checkBoxAGB");
            this.checkBoxAGB.Name = "checkBoxAGB";
            this.checkBoxAGB.UseVisualStyleBackColor = true;
            this.checkBoxAGB.CheckedChanged += new System.EventHandler(this.checkBoxAGB_CheckedChanged);
            // 
            // label_Country
            // 
            resources.ApplyResources(this.label_Country, "label_Country");
            this.label_Country.Name = "label_Country";
            // 
            // label_company
            // 
            resources.ApplyResources(this.label_company, "label_company");
            this.label_company.Name = "label_company";
            // 
            // checkBox_GIS
            // 
            resources.ApplyResources(this.checkBox_GIS, "checkBox_GIS");
            this.checkBox_GIS.Checked = true;
            this.checkBox_GIS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_GIS.Name = "checkBox_GIS";
            this.checkBox_GIS.UseVisualStyleBackColor = true;
            this.checkBox_GIS.CheckedChanged += new System.EventHandler(this.checkBox_GIS_CheckedChanged);
            // 
            // label_city
            // 
            resources.ApplyResources(this.label_city, "label_city");
            this.label_city.Name = "label_city";
            // 
            // textBoxSettings_CustomerNumber
            // 
            resources.ApplyResources(this.textBoxSettings_CustomerNumber, "textBoxSettings_CustomerNumber");
            this.textBoxSettings_CustomerNumber.Name = "textBoxSettings_CustomerNumber";
            this.textBoxSettings_CustomerNumber.TextChanged += new System.EventHandler(this.textBoxSettings_CustomerNumber_TextChanged);
            // 
            // label_street
            // 
            resources.ApplyResources(this.label_street, "label_street");
            this.label_street.Name = "label_street";
            // 
            // label_title
            // 
            resources.ApplyResources(this.label_title, "label_title");
            this.label_title.Name = "label_title";
            // 
            // buttonSettings_save
            // 
            resources.ApplyResources(this.buttonSettings_save, "buttonSettings_save");
            this.buttonSettings_save.Name = "buttonSettings_save";
            this.buttonSettings_save.UseVisualStyleBackColor = true;
            this.buttonSettings_save.Click += new System.EventHandler(this.buttonSettings_save_Click);
            // 
            // label_phone
            // 
            resources.ApplyResources(this.label_phone, "label_phone");
            this.label_phone.Name = "label_phone";
            // 
            // textBoxSettings_email
            // 
            resources.ApplyResources(this.textBoxSettings_email, "textBoxSettings_email");
            this.textBoxSettings_email.Name = "textBoxSettings_email";
            this.textBoxSettings_email.TextChanged += new System.EventHandler(this.textBoxSettings_TextChanged);
            // 
            // label_firstName
            // 
            resources.ApplyResources(this.label_firstName, "label_firstName");
            this.label_firstName.Name = "label_firstName";
            // 
            // textBoxSettings_name
            // 
            resources.ApplyResources(this.textBoxSettings_name, "textBoxSettings_name");
            this.textBoxSettings_name.Name = "textBoxSettings_name";
            this.textBoxSettings_name.TextChanged += new System.EventHandler(this.textBoxSettings_TextChanged);
            // 
            // label_email
            // 
            resources.ApplyResources(this.label_email, "label_email");
            this.label_email.Name = "label_email";
            // 
            // textBoxSettings_phone
            // 
            resources.ApplyResources(this.textBoxSettings_phone, "textBoxSettings_phone");
            this.textBoxSettings_phone.Name = "textBoxSettings_phone";
            this.textBoxSettings_phone.TextChanged += new System.EventHandler(this.textBoxSettings_TextChanged);
            // 
            // textBoxSettings_Country
            // 
            resources.ApplyResources(this.textBoxSettings_Country, "textBoxSettings_Country");
            this.textBoxSettings_Country.Name = "textBoxSettings_Country";
            this.textBoxSettings_Country.TextChanged += new System.EventHandler(this.textBoxSettings_TextChanged);
            // 
            // textBoxSettings_company
            // 
            resources.ApplyResources(this.textBoxSettings_company, "textBoxSettings_company");
            this.textBoxSettings_company.Name = "textBoxSettings_company";
            this.textBoxSettings_company.TextChanged += new System.EventHandler(this.textBoxSettings_TextChanged);
            // 
            // textBoxSettings_street
            // 
            resources.ApplyResources(this.textBoxSettings_street, "textBoxSettings_street");
            this.textBoxSettings_street.Name = "textBoxSettings_street";
            this.textBoxSettings_street.TextChanged += new System.EventHandler(this.textBoxSettings_TextChanged);
            // 
            // textBoxSettings_city
            // 
            resources.ApplyResources(this.textBoxSettings_city, "textBoxSettings_city");
            this.textBoxSettings_city.Name = "textBoxSettings_city";
            this.textBoxSettings_city.TextChanged += new System.EventHandler(this.textBoxSettings_TextChanged);
            // 
            // tabPageReader
            // 
            this.tabPageReader.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tabPageReader, "tabPageReader");
            this.tabPageReader.Controls.Add(this.panelDataHolder);
            this.tabPageReader.Controls.Add(this.panelButtons);
            this.tabPageReader.Controls.Add(this.panelTop);
            this.tabPageReader.Name = "tabPageReader";
            this.tabPageReader.Click += new System.EventHandler(this.tabPageReader_Click);
            // 
            // panelDataHolder
            // 
            this.panelDataHolder.Controls.Add(this.listViewDocuments);
            resources.ApplyResources(this.panelDataHolder, "panelDataHolder");
            this.panelDataHolder.Name = "panelDataHolder";
            // 
            // listViewDocuments
            // 
            resources.ApplyResources(this.listViewDocuments, "listViewDocuments");
            this.listViewDocuments.FullRowSelect = true;
            this.listViewDocuments.MultiSelect = false;
            this.listViewDocuments.Name = "listViewDocuments";
            this.listViewDocuments.UseCompatibleStateImageBehavior = false;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonDocumentsOpenPDF);
            this.panelButtons.Controls.Add(this.btnGIS);
            this.panelButtons.Controls.Add(this.buttonDocumentsOpenExcel);
            this.panelButtons.Controls.Add(this.buttonDocumentsOpenCSV);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonDocumentsOpenPDF
            // 
            resources.ApplyResources(this.buttonDocumentsOpenPDF, "buttonDocumentsOpenPDF");
            this.buttonDocumentsOpenPDF.Image = global::ZalsaTia.Properties.Resources.pdf;
            this.buttonDocumentsOpenPDF.Name = "buttonDocumentsOpenPDF";
            this.tooltip.SetToolTip(this.buttonDocumentsOpenPDF, resources.GetString("buttonDocumentsOpenPDF.ToolTip"));
            this.buttonDocumentsOpenPDF.UseVisualStyleBackColor = true;
            this.buttonDocumentsOpenPDF.Click += new System.EventHandler(this.buttonDocumentsOpenPDF_Click);
            // 
            // btnGIS
            // 
            resources.ApplyResources(this.btnGIS, "btnGIS");
            this.btnGIS.Name = "btnGIS";
            this.btnGIS.UseVisualStyleBackColor = true;
            this.btnGIS.Click += new System.EventHandler(this.btnGIS_Click);
            // 
            // buttonDocumentsOpenExcel
            // 
            resources.ApplyResources(this.buttonDocumentsOpenExcel, "buttonDocumentsOpenExcel");
            this.buttonDocumentsOpenExcel.Image = global::ZalsaTia.Properties.Resources.excel;
            this.buttonDocumentsOpenExcel.Name = "buttonDocumentsOpenExcel";
            this.tooltip.SetToolTip(this.buttonDocumentsOpenExcel, resources.GetString("buttonDocumentsOpenExcel.ToolTip"));
            this.buttonDocumentsOpenExcel.UseVisualStyleBackColor = true;
            this.buttonDocumentsOpenExcel.Click += new System.EventHandler(this.buttonDocumentsOpenExcel_Click);
            // 
            // buttonDocumentsOpenCSV
            // 
            resources.ApplyResources(this.buttonDocumentsOpenCSV, "buttonDocumentsOpenCSV");
            this.buttonDocumentsOpenCSV.Image = global::ZalsaTia.Properties.Resources.text;
            this.buttonDocumentsOpenCSV.Name = "buttonDocumentsOpenCSV";
            this.tooltip.SetToolTip(this.buttonDocumentsOpenCSV, resources.GetString("buttonDocumentsOpenCSV.ToolTip"));
            this.buttonDocumentsOpenCSV.UseVisualStyleBackColor = true;
            this.buttonDocumentsOpenCSV.Click += new System.EventHandler(this.buttonDocumentsOpenCSV_Click);
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.White;
            this.panelTop.Controls.Add(this.panelSettings);
            this.panelTop.Controls.Add(this.pictureBoxLogo);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // panelSettings
            // 
            this.panelSettings.Controls.Add(this.btn_iCheckInfo);
            this.panelSettings.Controls.Add(this.button_help);
            this.panelSettings.Controls.Add(this.buttonLoadDocuments);
            this.panelSettings.Controls.Add(this.buttonSettings);
            this.panelSettings.Controls.Add(this.buttonUpdate);
            resources.ApplyResources(this.panelSettings, "panelSettings");
            this.panelSettings.Name = "panelSettings";
            // 
            // btn_iCheckInfo
            // 
            this.btn_iCheckInfo.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btn_iCheckInfo, "btn_iCheckInfo");
            this.btn_iCheckInfo.Name = "btn_iCheckInfo";
            this.tooltip.SetToolTip(this.btn_iCheckInfo, resources.GetString("btn_iCheckInfo.ToolTip"));
            this.btn_iCheckInfo.UseVisualStyleBackColor = true;
            this.btn_iCheckInfo.Click += new System.EventHandler(this.btn_iCheckInfo_Click);
            // 
            // button_help
            // 
            resources.ApplyResources(this.button_help, "button_help");
            this.button_help.Name = "button_help";
            this.button_help.UseVisualStyleBackColor = false;
            this.button_help.Click += new System.EventHandler(this.button_help_Click);
            // 
            // buttonLoadDocuments
            // 
            resources.ApplyResources(this.buttonLoadDocuments, "buttonLoadDocuments");
            this.buttonLoadDocuments.Name = "buttonLoadDocuments";
            this.tooltip.SetToolTip(this.buttonLoadDocuments, resources.GetString("buttonLoadDocuments.ToolTip"));
            this.buttonLoadDocuments.UseVisualStyleBackColor = false;
            this.buttonLoadDocuments.Click += new System.EventHandler(this.buttonLoadDocuments_Click);
            // 
            // buttonSettings
            // 
            resources.ApplyResources(this.buttonSettings, "buttonSettings");
            this.buttonSettings.Name = "buttonSettings";
            this.tooltip.SetToolTip(this.buttonSettings, resources.GetString("buttonSettings.ToolTip"));
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonUpdate
            // 
            resources.ApplyResources(this.buttonUpdate, "buttonUpdate");
            this.buttonUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonUpdate.Name = "buttonUpdate";
            this.tooltip.SetToolTip(this.buttonUpdate, resources.GetString("buttonUpdate.ToolTip"));
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // pictureBoxLogo
            // 
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.TabStop = false;
            this.pictureBoxLogo.Click += new System.EventHandler(this.pictureBoxLogo_Click);
            // 
            // tabControlMainView
            // 
            this.tabControlMainView.Controls.Add(this.tabPageReader);
            this.tabControlMainView.Controls.Add(this.tabPageHoldings);
            this.tabControlMainView.Controls.Add(this.tabHelpPage);
            this.tabControlMainView.Controls.Add(this.tabiCheckInfo_NotConnected);
            this.tabControlMainView.Controls.Add(this.tabiCheckInfo_Connected);
            this.tabControlMainView.Controls.Add(this.tabRssNews);
            this.tabControlMainView.Controls.Add(this.tabUpdate);
            resources.ApplyResources(this.tabControlMainView, "tabControlMainView");
            this.tabControlMainView.Name = "tabControlMainView";
            this.tabControlMainView.SelectedIndex = 0;
            this.tabControlMainView.SelectedIndexChanged += new System.EventHandler(this.tabControlMainView_SelectedIndexChanged);
            // 
            // tabHelpPage
            // 
            this.tabHelpPage.Controls.Add(this.panel_Help);
            resources.ApplyResources(this.tabHelpPage, "tabHelpPage");
            this.tabHelpPage.Name = "tabHelpPage";
            this.tabHelpPage.UseVisualStyleBackColor = true;
            // 
            // panel_Help
            // 
            this.panel_Help.Controls.Add(this.linkLabel3);
            this.panel_Help.Controls.Add(this.link_tech_supp);
            this.panel_Help.Controls.Add(this.pictureBox4);
            this.panel_Help.Controls.Add(this.pictureBox3);
            this.panel_Help.Controls.Add(this.label_outOfVials);
            this.panel_Help.Controls.Add(this.label_techSupport);
            this.panel_Help.Controls.Add(this.label_callUs);
            this.panel_Help.Controls.Add(this.label_help_you);
            this.panel_Help.Controls.Add(this.textBox2);
            this.panel_Help.Controls.Add(this.textBox1);
            resources.ApplyResources(this.panel_Help, "panel_Help");
            this.panel_Help.Name = "panel_Help";
            // 
            // linkLabel3
            // 
            resources.ApplyResources(this.linkLabel3, "linkLabel3");
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.TabStop = true;
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // link_tech_supp
            // 
            resources.ApplyResources(this.link_tech_supp, "link_tech_supp");
            this.link_tech_supp.Name = "link_tech_supp";
            this.link_tech_supp.TabStop = true;
            this.link_tech_supp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_tech_supp_LinkClicked);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::ZalsaTia.Properties.Resources.vial;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // label_outOfVials
            // 
            resources.ApplyResources(this.label_outOfVials, "label_outOfVials");
            this.label_outOfVials.Name = "label_outOfVials";
            this.helpProvider1.SetShowHelp(this.label_outOfVials, ((bool)(resources.GetObject("label_outOfVials.ShowHelp"))));
            // 
            // label_techSupport
            // 
            resources.ApplyResources(this.label_techSupport, "label_techSupport");
            this.label_techSupport.Name = "label_techSupport";
            this.helpProvider1.SetShowHelp(this.label_techSupport, ((bool)(resources.GetObject("label_techSupport.ShowHelp"))));
            // 
            // label_callUs
            // 
            resources.ApplyResources(this.label_callUs, "label_callUs");
            this.label_callUs.Name = "label_callUs";
            this.helpProvider1.SetShowHelp(this.label_callUs, ((bool)(resources.GetObject("label_callUs.ShowHelp"))));
            // 
            // label_help_you
            // 
            resources.ApplyResources(this.label_help_you, "label_help_you");
            this.label_help_you.Name = "label_help_you";
            this.helpProvider1.SetShowHelp(this.label_help_you, ((bool)(resources.GetObject("label_help_you.ShowHelp"))));
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.textBox2, ((bool)(resources.GetObject("textBox2.ShowHelp"))));
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // tabiCheckInfo_NotConnected
            // 
            this.tabiCheckInfo_NotConnected.Controls.Add(this.panel_iCheckInfo_Not_Connected);
            resources.ApplyResources(this.tabiCheckInfo_NotConnected, "tabiCheckInfo_NotConnected");
            this.tabiCheckInfo_NotConnected.Name = "tabiCheckInfo_NotConnected";
            this.tabiCheckInfo_NotConnected.UseVisualStyleBackColor = true;
            // 
            // panel_iCheckInfo_Not_Connected
            // 
            this.panel_iCheckInfo_Not_Connected.Controls.Add(this.label_detecting_take_5Minutes);
            this.panel_iCheckInfo_Not_Connected.Controls.Add(this.pictureBox2);
            this.panel_iCheckInfo_Not_Connected.Controls.Add(this.label_please_connect_iCheck);
            resources.ApplyResources(this.panel_iCheckInfo_Not_Connected, "panel_iCheckInfo_Not_Connected");
            this.panel_iCheckInfo_Not_Connected.Name = "panel_iCheckInfo_Not_Connected";
            // 
            // label_detecting_take_5Minutes
            // 
            resources.ApplyResources(this.label_detecting_take_5Minutes, "label_detecting_take_5Minutes");
            this.label_detecting_take_5Minutes.Name = "label_detecting_take_5Minutes";
            this.helpProvider1.SetShowHelp(this.label_detecting_take_5Minutes, ((bool)(resources.GetObject("label_detecting_take_5Minutes.ShowHelp"))));
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::ZalsaTia.Properties.Resources.Carotene_Illustrationen_07_big;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // label_please_connect_iCheck
            // 
            resources.ApplyResources(this.label_please_connect_iCheck, "label_please_connect_iCheck");
            this.label_please_connect_iCheck.Name = "label_please_connect_iCheck";
            this.helpProvider1.SetShowHelp(this.label_please_connect_iCheck, ((bool)(resources.GetObject("label_please_connect_iCheck.ShowHelp"))));
            // 
            // tabiCheckInfo_Connected
            // 
            this.tabiCheckInfo_Connected.BackColor = System.Drawing.SystemColors.Window;
            this.tabiCheckInfo_Connected.Controls.Add(this.panel_iCheckInfo_Connected);
            this.tabiCheckInfo_Connected.Controls.Add(this.buttonSave);
            this.tabiCheckInfo_Connected.Controls.Add(this.checkBoxAutoDetect);
            resources.ApplyResources(this.tabiCheckInfo_Connected, "tabiCheckInfo_Connected");
            this.tabiCheckInfo_Connected.Name = "tabiCheckInfo_Connected";
            // 
            // panel_iCheckInfo_Connected
            // 
            this.panel_iCheckInfo_Connected.Controls.Add(this.label_MeasureType_Info);
            this.panel_iCheckInfo_Connected.Controls.Add(this.label_projectName);
            this.panel_iCheckInfo_Connected.Controls.Add(this.label_Operator);
            this.panel_iCheckInfo_Connected.Controls.Add(this.label_iCheckNo);
            this.panel_iCheckInfo_Connected.Controls.Add(this.textbox_typeIcheckInformation);
            this.panel_iCheckInfo_Connected.Controls.Add(this.buttonReaderStartTransfer);
            this.panel_iCheckInfo_Connected.Controls.Add(this.label_measureType);
            this.panel_iCheckInfo_Connected.Controls.Add(this.pictureBoxUSB);
            this.panel_iCheckInfo_Connected.Controls.Add(this.textBoxConfigurationName);
            this.panel_iCheckInfo_Connected.Controls.Add(this.maskedtextBoxConfigurationSerialNumber);
            this.panel_iCheckInfo_Connected.Controls.Add(this.textBoxOperator);
            resources.ApplyResources(this.panel_iCheckInfo_Connected, "panel_iCheckInfo_Connected");
            this.panel_iCheckInfo_Connected.Name = "panel_iCheckInfo_Connected";
            this.panel_iCheckInfo_Connected.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_iCheckInfo_Connected_Paint);
            // 
            // label_MeasureType_Info
            // 
            resources.ApplyResources(this.label_MeasureType_Info, "label_MeasureType_Info");
            this.label_MeasureType_Info.Name = "label_MeasureType_Info";
            this.helpProvider1.SetShowHelp(this.label_MeasureType_Info, ((bool)(resources.GetObject("label_MeasureType_Info.ShowHelp"))));
            // 
            // label_projectName
            // 
            resources.ApplyResources(this.label_projectName, "label_projectName");
            this.label_projectName.Name = "label_projectName";
            this.helpProvider1.SetShowHelp(this.label_projectName, ((bool)(resources.GetObject("label_projectName.ShowHelp"))));
            // 
            // label_Operator
            // 
            resources.ApplyResources(this.label_Operator, "label_Operator");
            this.label_Operator.Name = "label_Operator";
            this.helpProvider1.SetShowHelp(this.label_Operator, ((bool)(resources.GetObject("label_Operator.ShowHelp"))));
            // 
            // label_iCheckNo
            // 
            resources.ApplyResources(this.label_iCheckNo, "label_iCheckNo");
            this.label_iCheckNo.Name = "label_iCheckNo";
            this.helpProvider1.SetShowHelp(this.label_iCheckNo, ((bool)(resources.GetObject("label_iCheckNo.ShowHelp"))));
            // 
            // textbox_typeIcheckInformation
            // 
            this.textbox_typeIcheckInformation.BackColor = System.Drawing.Color.White;
            this.textbox_typeIcheckInformation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textbox_typeIcheckInformation, "textbox_typeIcheckInformation");
            this.textbox_typeIcheckInformation.Name = "textbox_typeIcheckInformation";
            this.textbox_typeIcheckInformation.ReadOnly = true;
            // 
            // buttonReaderStartTransfer
            // 
            resources.ApplyResources(this.buttonReaderStartTransfer, "buttonReaderStartTransfer");
            this.buttonReaderStartTransfer.BackColor = System.Drawing.Color.Transparent;
            this.buttonReaderStartTransfer.Name = "buttonReaderStartTransfer";
            this.tooltip.SetToolTip(this.buttonReaderStartTransfer, resources.GetString("buttonReaderStartTransfer.ToolTip"));
            this.buttonReaderStartTransfer.UseVisualStyleBackColor = false;
            this.buttonReaderStartTransfer.Click += new System.EventHandler(this.buttonReaderStartTransfer_Click);
            // 
            // label_measureType
            // 
            resources.ApplyResources(this.label_measureType, "label_measureType");
            this.label_measureType.Name = "label_measureType";
            // 
            // pictureBoxUSB
            // 
            resources.ApplyResources(this.pictureBoxUSB, "pictureBoxUSB");
            this.pictureBoxUSB.Name = "pictureBoxUSB";
            this.pictureBoxUSB.TabStop = false;
            this.tooltip.SetToolTip(this.pictureBoxUSB, resources.GetString("pictureBoxUSB.ToolTip"));
            this.pictureBoxUSB.Click += new System.EventHandler(this.pictureBoxUSB_Click);
            // 
            // textBoxConfigurationName
            // 
            this.textBoxConfigurationName.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxConfigurationName, "textBoxConfigurationName");
            this.textBoxConfigurationName.Name = "textBoxConfigurationName";
            this.textBoxConfigurationName.Click += new System.EventHandler(this.textBoxConfigurationName_Click);
            this.textBoxConfigurationName.Leave += new System.EventHandler(this.textBoxConfigurationName_Leave);
            // 
            // maskedtextBoxConfigurationSerialNumber
            // 
            this.maskedtextBoxConfigurationSerialNumber.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.maskedtextBoxConfigurationSerialNumber, "maskedtextBoxConfigurationSerialNumber");
            this.maskedtextBoxConfigurationSerialNumber.Name = "maskedtextBoxConfigurationSerialNumber";
            this.tooltip.SetToolTip(this.maskedtextBoxConfigurationSerialNumber, resources.GetString("maskedtextBoxConfigurationSerialNumber.ToolTip"));
            this.maskedtextBoxConfigurationSerialNumber.Click += new System.EventHandler(this.maskedtextBoxConfigurationSerialNumber_Click);
            this.maskedtextBoxConfigurationSerialNumber.TextChanged += new System.EventHandler(this.maskedtextBoxConfigurationSerialNumber_TextChanged);
            this.maskedtextBoxConfigurationSerialNumber.Leave += new System.EventHandler(this.maskedtextBoxConfigurationSerialNumber_Leave);
            // 
            // textBoxOperator
            // 
            this.textBoxOperator.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBoxOperator, "textBoxOperator");
            this.textBoxOperator.Name = "textBoxOperator";
            this.textBoxOperator.Click += new System.EventHandler(this.textBoxOperator_Click);
            this.textBoxOperator.Leave += new System.EventHandler(this.textBoxOperator_Leave);
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoDetect
            // 
            resources.ApplyResources(this.checkBoxAutoDetect, "checkBoxAutoDetect");
            this.checkBoxAutoDetect.Name = "checkBoxAutoDetect";
            this.checkBoxAutoDetect.UseVisualStyleBackColor = true;
            // 
            // tabRssNews
            // 
            this.tabRssNews.Controls.Add(this.panelNews);
            resources.ApplyResources(this.tabRssNews, "tabRssNews");
            this.tabRssNews.Name = "tabRssNews";
            this.tabRssNews.UseVisualStyleBackColor = true;
            // 
            // panelNews
            // 
            resources.ApplyResources(this.panelNews, "panelNews");
            this.panelNews.BackColor = System.Drawing.SystemColors.Control;
            this.panelNews.Controls.Add(this.button_RssLoad);
            this.panelNews.Controls.Add(this.comboBox_Feeds);
            this.panelNews.Controls.Add(this.webBrowser1);
            this.panelNews.Controls.Add(this.label_RSSTitle);
            this.panelNews.Name = "panelNews";
            // 
            // button_RssLoad
            // 
            resources.ApplyResources(this.button_RssLoad, "button_RssLoad");
            this.button_RssLoad.Name = "button_RssLoad";
            this.button_RssLoad.UseVisualStyleBackColor = true;
            this.button_RssLoad.Click += new System.EventHandler(this.button_RssLoad_Click);
            // 
            // comboBox_Feeds
            // 
            resources.ApplyResources(this.comboBox_Feeds, "comboBox_Feeds");
            this.comboBox_Feeds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Feeds.FormattingEnabled = true;
            this.comboBox_Feeds.Name = "comboBox_Feeds";
            this.comboBox_Feeds.SelectedIndexChanged += new System.EventHandler(this.comboBox_Feeds_SelectedIndexChanged);
            // 
            // webBrowser1
            // 
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.Name = "webBrowser1";
            // 
            // label_RSSTitle
            // 
            resources.ApplyResources(this.label_RSSTitle, "label_RSSTitle");
            this.label_RSSTitle.Name = "label_RSSTitle";
            // 
            // tabUpdate
            // 
            this.tabUpdate.Controls.Add(this.panelFullUpdate);
            resources.ApplyResources(this.tabUpdate, "tabUpdate");
            this.tabUpdate.Name = "tabUpdate";
            this.tabUpdate.UseVisualStyleBackColor = true;
            // 
            // panelFullUpdate
            // 
            this.panelFullUpdate.Controls.Add(this.panelUpdate);
            resources.ApplyResources(this.panelFullUpdate, "panelFullUpdate");
            this.panelFullUpdate.Name = "panelFullUpdate";
            // 
            // panelUpdate
            // 
            resources.ApplyResources(this.panelUpdate, "panelUpdate");
            this.panelUpdate.Controls.Add(this.pictureBox1);
            this.panelUpdate.Controls.Add(this.lab_noInternet);
            this.panelUpdate.Controls.Add(this.tableLayoutPanel1);
            this.panelUpdate.Controls.Add(this.buttonUpdateUpdate);
            this.panelUpdate.Name = "panelUpdate";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::ZalsaTia.Properties.Resources._4_update_non_active;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lab_noInternet
            // 
            resources.ApplyResources(this.lab_noInternet, "lab_noInternet");
            this.lab_noInternet.ForeColor = System.Drawing.Color.IndianRed;
            this.lab_noInternet.Name = "lab_noInternet";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelUpdateViewServerVersion, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelUpdateTextCurrent);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // labelUpdateTextCurrent
            // 
            resources.ApplyResources(this.labelUpdateTextCurrent, "labelUpdateTextCurrent");
            this.labelUpdateTextCurrent.Name = "labelUpdateTextCurrent";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelUpdateTextNewest);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // labelUpdateTextNewest
            // 
            resources.ApplyResources(this.labelUpdateTextNewest, "labelUpdateTextNewest");
            this.labelUpdateTextNewest.Name = "labelUpdateTextNewest";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.labelUpdateViewLatest);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // labelUpdateViewLatest
            // 
            resources.ApplyResources(this.labelUpdateViewLatest, "labelUpdateViewLatest");
            this.labelUpdateViewLatest.Name = "labelUpdateViewLatest";
            // 
            // panelUpdateViewServerVersion
            // 
            this.panelUpdateViewServerVersion.Controls.Add(this.labelUpdateViewServer);
            resources.ApplyResources(this.panelUpdateViewServerVersion, "panelUpdateViewServerVersion");
            this.panelUpdateViewServerVersion.Name = "panelUpdateViewServerVersion";
            // 
            // labelUpdateViewServer
            // 
            resources.ApplyResources(this.labelUpdateViewServer, "labelUpdateViewServer");
            this.labelUpdateViewServer.Name = "labelUpdateViewServer";
            // 
            // buttonUpdateUpdate
            // 
            resources.ApplyResources(this.buttonUpdateUpdate, "buttonUpdateUpdate");
            this.buttonUpdateUpdate.Name = "buttonUpdateUpdate";
            this.buttonUpdateUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdateUpdate.Click += new System.EventHandler(this.buttonUpdateUpdate_Click);
            // 
            // formMainWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabControlMainView);
            this.Name = "formMainWindow";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formMainWindow_FormClosing);
            this.Load += new System.EventHandler(this.formMainWindow_Load);
            this.tabPageHoldings.ResumeLayout(false);
            this.panelSettingsData.ResumeLayout(false);
            this.panelSettingsData.PerformLayout();
            this.tabPageReader.ResumeLayout(false);
            this.panelDataHolder.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.tabControlMainView.ResumeLayout(false);
            this.tabHelpPage.ResumeLayout(false);
            this.panel_Help.ResumeLayout(false);
            this.panel_Help.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tabiCheckInfo_NotConnected.ResumeLayout(false);
            this.panel_iCheckInfo_Not_Connected.ResumeLayout(false);
            this.panel_iCheckInfo_Not_Connected.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabiCheckInfo_Connected.ResumeLayout(false);
            this.tabiCheckInfo_Connected.PerformLayout();
            this.panel_iCheckInfo_Connected.ResumeLayout(false);
            this.panel_iCheckInfo_Connected.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUSB)).EndInit();
            this.tabRssNews.ResumeLayout(false);
            this.panelNews.ResumeLayout(false);
            this.panelNews.PerformLayout();
            this.tabUpdate.ResumeLayout(false);
            this.panelFullUpdate.ResumeLayout(false);
            this.panelUpdate.ResumeLayout(false);
            this.panelUpdate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panelUpdateViewServerVersion.ResumeLayout(false);
            this.panelUpdateViewServerVersion.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tabPageHoldings;
        private System.Windows.Forms.Panel panelSettingsData;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.Label label_language;
        private System.Windows.Forms.Label label_customerNo;
        private System.Windows.Forms.CheckBox checkBoxAGB;
        private System.Windows.Forms.Label label_Country;
        private System.Windows.Forms.Label label_company;
        private System.Windows.Forms.CheckBox checkBox_GIS;
        private System.Windows.Forms.Label label_city;
        private System.Windows.Forms.TextBox textBoxSettings_CustomerNumber;
        private System.Windows.Forms.Label label_street;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Button buttonSettings_save;
        private System.Windows.Forms.Label label_phone;
        private System.Windows.Forms.TextBox textBoxSettings_email;
        private System.Windows.Forms.Label label_firstName;
        private System.Windows.Forms.TextBox textBoxSettings_name;
        private System.Windows.Forms.Label label_email;
        private System.Windows.Forms.TextBox textBoxSettings_phone;
        private System.Windows.Forms.TextBox textBoxSettings_Country;
        private System.Windows.Forms.TextBox textBoxSettings_company;
        private System.Windows.Forms.TextBox textBoxSettings_street;
        private System.Windows.Forms.TextBox textBoxSettings_city;
        private System.Windows.Forms.TabPage tabPageReader;
        private System.Windows.Forms.Panel panelDataHolder;
        private System.Windows.Forms.ListView listViewDocuments;
        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.Button buttonLoadDocuments;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button btnGIS;
        private System.Windows.Forms.Button buttonDocumentsOpenExcel;
        private System.Windows.Forms.Button buttonDocumentsOpenCSV;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.TabControl tabControlMainView;
        private System.Windows.Forms.TextBox textBoxSurname;
        private System.Windows.Forms.Label label_surname;
        private System.Windows.Forms.Button buttonDocumentsOpenPDF;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.ToolTip tooltip;
        private System.Windows.Forms.Button btnAGBLesen;
        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.TabPage tabHelpPage;
        private System.Windows.Forms.Panel panel_Help;
        private System.Windows.Forms.TabPage tabiCheckInfo_Connected;
        private System.Windows.Forms.Panel panel_iCheckInfo_Connected;
        private System.Windows.Forms.Label label_measureType;
        private System.Windows.Forms.PictureBox pictureBoxUSB;
        private System.Windows.Forms.TextBox textBoxConfigurationName;
        private System.Windows.Forms.MaskedTextBox maskedtextBoxConfigurationSerialNumber;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.TextBox textBoxOperator;
        private System.Windows.Forms.CheckBox checkBoxAutoDetect;
        private System.Windows.Forms.Button btn_iCheckInfo;
        private System.Windows.Forms.TabPage tabRssNews;
        private System.Windows.Forms.TabPage tabUpdate;
        private System.Windows.Forms.Panel panelNews;
        private System.Windows.Forms.Button button_RssLoad;
        private System.Windows.Forms.ComboBox comboBox_Feeds;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Label label_RSSTitle;
        private System.Windows.Forms.Panel panelUpdate;
        private System.Windows.Forms.Label lab_noInternet;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelUpdateTextCurrent;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelUpdateTextNewest;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label labelUpdateViewLatest;
        private System.Windows.Forms.Panel panelUpdateViewServerVersion;
        private System.Windows.Forms.Label labelUpdateViewServer;
        private System.Windows.Forms.Button buttonUpdateUpdate;
        private System.Windows.Forms.Button buttonReaderStartTransfer;
        private System.Windows.Forms.ComboBox combo_Title;
        private System.Windows.Forms.Panel panelFullUpdate;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.TextBox textbox_typeIcheckInformation;
        private System.Windows.Forms.Label label_MeasureType_Info;
        private System.Windows.Forms.Label label_projectName;
        private System.Windows.Forms.Label label_Operator;
        private System.Windows.Forms.Label label_iCheckNo;
        private System.Windows.Forms.TabPage tabiCheckInfo_NotConnected;
        private System.Windows.Forms.Panel panel_iCheckInfo_Not_Connected;
        private System.Windows.Forms.Label label_please_connect_iCheck;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label_detecting_take_5Minutes;
        private System.Windows.Forms.Label label_help_you;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label_callUs;
        private System.Windows.Forms.Label label_outOfVials;
        private System.Windows.Forms.Label label_techSupport;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.LinkLabel link_tech_supp;
    }
}
