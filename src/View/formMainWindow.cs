/*
 * The form is the window of a desktop tool for devices attached over USB, and an AppController
 * does the actual work. The constructor creates the controller. Load checks the stored user
 * settings and opens either the settings panel or the device panel, then starts the controller's
 * threads. The tab control is cut down to one page, and the toolbar buttons swap panels in and out
 * of panelDataHolder. The controller calls back through the public operation_* and set* methods,
 * most of which move onto the UI thread with BeginInvoke. The view signals the controller through
 * public delegate fields, and the documents and update views stay locked until checkSettingsData
 * has counted seven valid required fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Resources;
using System.Threading;
using System.Reflection;

using System.ServiceModel.Syndication;
using System.Diagnostics;

using ZalsaTia.App;
using ZalsaTia.App.Data.Export;
using ZalsaTia.App.Data;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.View;
using ZalsaTia.Views.GIS;
using System.Security.Policy;
using ZalsaTia.App.Server;
using Timer = System.Threading.Timer;
using ZalsaTia.App.Update;
using ZalsaTia.LanguageFiles;

namespace ZalsaTia.View
{
    public partial class formMainWindow : Form
    {
      // ******************** variables *************************
      private AppController _appController;
      /// <summary>
      /// Number of required settings fields that must pass: country, city, company, a well-formed
      /// email, surname, first name and title, which makes seven. Customer number, phone and street
      /// are filled in and stored but never counted.
      /// </summary>
      const int _correctNeeded = 7; // incomplete Data
      /// <summary>
      /// Running count that each checkSettingsData call rebuilds from zero.
      /// buttonLoadDocuments_Click and buttonUpdate_Click compare it with _correctNeeded, so those
      /// views stay closed until the most recent check reached 7.
      /// </summary>
      private int _correctData = 0; // correct Data
      /// <summary>
      /// Culture and resource manager behind every translated string. Both are set by loadLanguage,
      /// so code that calls _resman.GetString needs loadLanguage to have run first.
      /// </summary>
      CultureInfo _cul;
      ResourceManager _resman;
      /// <summary>
      /// Current USB device list from the controller. Transfers use its first entry, and an empty
      /// list makes btn_iCheckInfo_Click show the not-connected panel.
      /// </summary>
      private USBDeviceList _devices;
      /// <summary>
      /// The list last passed to operation_View_DataListChanged, kept in its original order. The
      /// list view shows the same items in reverse, which the export handlers undo with an index
      /// flip.
      /// </summary>
      private List<DataItem> _dataList;
      /// <summary>
      /// Set once the stored or newly entered serial key has been accepted. It keeps
      /// checkBox_GIS_CheckedChanged from showing the key dialog again and is one of the two
      /// conditions setActive needs to re-enable btnGIS.
      /// </summary>
      private bool gisCheckedBefore = false;
      /// <summary>
      /// Set when acceptance of the terms is known, so that checking checkBoxAGB does not open the
      /// dialog again. It is cleared when the box is unchecked or the dialog is cancelled.
      /// </summary>
      private bool agbCheckedBefore = false;
      public delegate void newListViewElements(List<DataItem> dataList);
      /// <summary>
      /// Public delegate fields assigned from outside the form. The view invokes them to start a
      /// transfer, start an update, hand over edited device details, report a GIS click or reload
      /// the news feed.
      /// </summary>
      public EVENT_AppWillClose event_AppWillClose;
      public EVENT_View_TransmissionBeginOn event_View_TransmissionBeginOn;
      public EVENT_View_UpdateBegin event_View_UpdateBegin;
      public EVENT_View_UserWantDeviceInfoUpdate event_View_UserWantDeviceInfoUpdate;
      /// <summary>
      /// Device whose details are edited on the connected panel. operation_view_userUpdateInfo and
      /// buttonReaderStartTransfer_Click set it, and buttonSave_Click writes the edited fields back
      /// into it.
      /// </summary>
      private USBDeviceInfo _device;
      public EVENT_UserClickedGIS event_userClickedGIS;
      public EVENT_View_UserUpdateReady event_view_userUpdateReady;
      public EVENT_View_UserReloadRss event_view_userReloadRss;
      /// <summary>
      /// Last feed received in operation_View_RssFeedLoaded. comboBox_Feeds_SelectedIndexChanged
      /// searches its items by title.
      /// </summary>
      private SyndicationFeed _feed = null;
      /// <summary>
      /// Result of the single connection check in initializeConnections. loadLanguage and
      /// buttonUpdateUpdate_Click use it to pick the status text under the update panel.
      /// </summary>
      private bool isConnectedToInternet = false;
      /// <summary>
      /// Stays true until setUpdateAvailable runs. While it is true, the update button only reports
      /// that the installed version is current and does not raise the update event.
      /// </summary>
      private bool isNewestVersion = true;
      // end ******** variables *************************
      
      // *** setup loading, init ***   
      public formMainWindow()
        {
            // The controller is created with this form before any control exists.
            // InitializeComponent must run before the language combo can be given its data source
            // on the next line.
            _appController = new AppController(this);        
            this.InitializeComponent();
            // prepare language..
            this.comboBoxLanguage.DataSource = Language.Languages.Values.ToList<string>();
        }

      /// <summary>
      /// Resets all five toolbar buttons to their inactive images. Each panel handler calls this
      /// and then gives its own button the active image, so only the chosen button looks
      /// highlighted. Every call builds new Bitmap objects from the resources.
      /// </summary>
      private void set_non_active_images()
      {
          // reset images:
          this.buttonSettings.Image = new Bitmap(Properties.Resources._1_user_non_active);
          this.btn_iCheckInfo.Image = new Bitmap(Properties.Resources._2_transfer_non_active);
          this.buttonLoadDocuments.Image = new Bitmap(Properties.Resources._3_Download_non_active);
          this.buttonUpdate.Image = new Bitmap(Properties.Resources._4_update_non_active);
          this.button_help.Image = new Bitmap(Properties.Resources._5_help_non_active);

      }

      /// <summary>
      /// Order matters here. initializeConnections creates _devices before any panel handler reads
      /// its Count. checkSettingsData(true) reaches loadLanguage, which sets _resman and _cul
      /// before operation_View_DataListChanged reads them. The controller threads start last, once
      /// the view can take their callbacks.
      /// </summary>
      private void formMainWindow_Load(object sender, EventArgs e)
        {
            initializeConnections();
            tooltip.Popup += new PopupEventHandler(tooltip_Popup);

            // für später, wirkt im Moment auch so
            this.comboBoxLanguage.SelectedIndex = 0;
            // Selects the first title so combo_Title has text when textBoxElementIsEmpty checks it
            // later.
            this.combo_Title.SelectedIndex = 0;

            set_non_active_images();

            // With incomplete stored settings the settings panel opens so the user can complete
            // them. Otherwise the device panel is shown directly.
            if (!this.checkSettingsData(true))
            {
                this.buttonSettings_Click(null, null);
                markButtonFrame(this.buttonSettings);

            }else
            {
                this.btn_iCheckInfo_Click(null, null);
                markButtonFrame(this.btn_iCheckInfo);
            }

            // delete all unused tab pages..
            this.tabControlMainView.TabPages.Remove(this.tabPageHoldings);
            // Only the reader page stays in the tab control. The panels of the removed pages stay
            // alive as controls, and the toolbar handlers move them into panelDataHolder.
            this.tabControlMainView.TabPages.Remove(this.tabHelpPage);
            this.tabControlMainView.TabPages.Remove(this.tabiCheckInfo_NotConnected);
            this.tabControlMainView.TabPages.Remove(this.tabiCheckInfo_Connected);
            
            // ** update and rssnews removed
            this.tabControlMainView.TabPages.Remove(this.tabUpdate);
            this.tabControlMainView.TabPages.Remove(this.tabRssNews);

            // Switches the list to Details view. The columns themselves are added in loadLanguage.
            this.initialListView();

            // Fills the documents list with the items the controller already holds.
            this.operation_View_DataListChanged(_appController.getDataItemList());

           
            // From here on the controller can call back from its own threads, which is why the
            // public operation methods check InvokeRequired.
            this._appController.startApplicationThreads();

        }

      // operation called bye the controller to display success of transmission..
      public void operation_device_transmission_ended(bool succ, USBDeviceInfo device)
      {
          // if done ... show list on page Download vision (buttonLoadDocuments)
          if (succ && device != null) this.buttonLoadDocuments_Click(null, null);
      }
        

      private void tooltip_Popup(object sender, PopupEventArgs e)
      {
      }

      /// <summary>
      /// Creates empty device and data lists and shows the local version in both version labels
      /// until setServerVersion replaces the server one. The internet check runs only here, and
      /// this class never refreshes isConnectedToInternet afterwards.
      /// </summary>
      private void initializeConnections()
        {
            _devices = new USBDeviceList();
            _dataList = new List<DataItem>();
            this.labelUpdateViewLatest.Text      = _appController._Version.ToString();
            this.labelUpdateViewServer.Text = _appController._Version.ToString();
            
            this.tabPageReader.Text = "ZalsaTia";

            // check internet connection
            if (!ServerController.checkConnections())
            {
                // Offline: the notice stays visible and the update button is disabled.
                // loadLanguage sets the translated notice text later.
                lab_noInternet.Visible = true;
                lab_noInternet.ForeColor = Color.IndianRed;
                this.isConnectedToInternet = false ;
                buttonUpdateUpdate.Enabled = false;
            }else
            {
                // Online: the notice is blanked.
                lab_noInternet.Text = "";
                lab_noInternet.ForeColor = Color.Black;
                this.isConnectedToInternet = true;
            }
            
        }

      /// <summary>
      /// Disposes the controller when the window closes and drops the form's reference to it.
      /// </summary>
      private void formMainWindow_FormClosing(object sender, EventArgs e)
      {
          _appController.Dispose();
          _appController = null;
         
      }

      // **** operations called by controllers ****
      public void operation_MainView_DeviceChange(USBDeviceList devices)
      {

          // Called from controller threads. BeginInvoke queues the same call on the UI thread and
          // returns at once without waiting, and the queued call then takes the else branch.
          // setInactive, setActive, operation_view_userUpdateInfo, operation_View_DataListChanged
          // and operation_View_RssFeedLoaded use the same pattern.
          if (this.InvokeRequired)
          {

              MethodInvoker del = delegate
              {
                  operation_MainView_DeviceChange(devices);
              };
              this.BeginInvoke(del);
          }else
          {
              // Replaces the device list and then redraws through btn_iCheckInfo_Click, which
              // picks the connected or not-connected panel from the new count. Plugging in or
              // removing a device therefore also switches the visible view to the device panel.
              _devices = devices;
              this.btn_iCheckInfo_Click(null, null);
          }

      }

      /// <summary>
      /// Clears the holder and adds one of the two device panels: the connected panel for true, the
      /// not-connected panel for false.
      /// </summary>
      private void makeiCheckInformationVisible(bool makeVisible = true)
      {

          // connected
          deletePanelControls();
          this.panelSettingsData.Location = new Point(0, 0);
          if (makeVisible)
          {
              this.panelDataHolder.Controls.Add(this.panel_iCheckInfo_Connected);
          }else
          {
              this.panelDataHolder.Controls.Add(this.panel_iCheckInfo_Not_Connected);
          }

      }

      /// <summary>
      /// Disables the transfer and GIS buttons, marshalled onto the UI thread when called from
      /// another thread.
      /// </summary>
      public void setInactive()
      {


          if (this.InvokeRequired)
          {
              MethodInvoker del = delegate
              {
                  setInactive();
              };
              this.BeginInvoke(del);
          }else
          {
              this.buttonReaderStartTransfer.Enabled = false;
              this.btnGIS.Enabled = false;
          }
      }

      /// <summary>
      /// Counterpart of setInactive: re-enables the transfer button on the UI thread.
      /// </summary>
      public void setActive()
      {
          if (this.InvokeRequired)
          {
              MethodInvoker del = delegate
              {
                  setActive();
              };
              this.BeginInvoke(del);
          }
          else
          {
              this.buttonReaderStartTransfer.Enabled = true;
              // the GIS button only comes back behind the accepted serial key
              this.btnGIS.Enabled = this.gisCheckedBefore && this.checkBox_GIS.Checked;
          }
      }

      

      /// <summary>
      /// Takes the first device in the list. buttonSave_Click checks the name, operator and serial
      /// fields and hands the edited details to the controller. The transfer event is raised for
      /// that device only when all three pass.
      /// </summary>
      private void buttonReaderStartTransfer_Click(object sender, EventArgs e)
      {
          _device = _devices[0];

          if (buttonSave_Click(sender, e))
          {
              event_View_TransmissionBeginOn(_devices[0]);
          }
         
      }

      public void operation_view_userUpdateInfo(USBDeviceInfo obj)
      {
          // _device is assigned before the thread check, so it already holds obj on the calling
          // thread before the UI work is queued.
          _device = obj;
          if (this.InvokeRequired)
          {

              MethodInvoker del = delegate
              {
                  operation_view_userUpdateInfo(obj);
              };
              this.BeginInvoke(del);
          }else
          {

              // An empty name or operator only turns the field red and leaves the text it already
              // had. A non-empty value replaces that text.
              if (String.IsNullOrEmpty(obj.DeviceName))
              {
                  this.textBoxConfigurationName.BackColor = Color.IndianRed;
              }else
                  this.textBoxConfigurationName.Text = obj.DeviceName;

              if (String.IsNullOrEmpty(obj.Operator))
              {
                  this.textBoxOperator.BackColor = Color.IndianRed;
              }else
                  this.textBoxOperator.Text = obj.Operator;

              // An empty serial clears the field and the measure-type label. Otherwise the serial
              // text is set, and the TextChanged handler derives the measure type from its first
              // two letters.
              if (String.IsNullOrEmpty(obj.DeviceSerialNumber))
              {
                  this.maskedtextBoxConfigurationSerialNumber.Text = "";
                  this.maskedtextBoxConfigurationSerialNumber.BackColor = Color.IndianRed;
                  label_measureType.Text = "";
              }
              else
                  maskedtextBoxConfigurationSerialNumber.Text = obj.DeviceSerialNumber;

              panel_iCheckInfo_Connected.Visible = true;
          }
          
      }


      // init list view columns...
      private void initialListView()
      {

          // Details view is needed so that the six columns added by loadLanguage are shown.
          listViewDocuments.View = System.Windows.Forms.View.Details;

      }


      public void operation_view_measurecount_set(DataItem item)
      {
          if (this.InvokeRequired)
          {

              MethodInvoker del = delegate
              {
                  operation_view_measurecount_set(item);
              };
              this.BeginInvoke(del);
          }else
          {

          }
      }

      /// <summary>
      /// Rebuilds every row from the given list. A null list leaves the view empty but is still
      /// stored in _dataList.
      /// </summary>
      public void operation_View_DataListChanged(List<DataItem> dataList)
      {

          if (this.InvokeRequired)
          {
              MethodInvoker del = delegate
              {
                  operation_View_DataListChanged(dataList);
              };
              this.BeginInvoke(del);
          }else
          {
              // remove entries..
              this.listViewDocuments.Items.Clear();
              
              if (dataList != null)
              {
                  foreach (DataItem item in dataList)
                  {
                      // The count cell defaults to a translated placeholder and becomes the number
                      // only when MeasureCount is 0 or more. For example, -1 shows the placeholder
                      // and 12 shows "12".
                      string measureCount = _resman.GetString("lv_rowValueCalculation", _cul);
                      if (item.MeasureCount >= 0)
                          measureCount = item.MeasureCount.ToString();

                      // Every item is inserted at the top, so the list [A, B, C] is shown as C, B,
                      // A. The measure type is changed from its upper-case enum name to
                      // capitalised form, so IRON becomes Iron. The six values match the six
                      // columns created in loadLanguage.
                      ListViewItem itm = listViewDocuments.Items.Insert(0, new ListViewItem(
                          new String[] {
                              "" + item.Device.MeasureType.ToString().Substring(0, 1) + item.Device.MeasureType.ToString().Substring(1).ToLower(),
                              item.Device.DeviceSerialNumber.ToString(),
                              item.Device.DeviceName,
                              item.Device.Operator,
                              item.Datetime.ToString("g"),
                              measureCount
                      }));
                      

                  }

              }

              // Stored after the rows are built so the export handlers index into the same list
              // the rows came from.
              _dataList = dataList;

          }
          
      }

      /// <summary>
      /// Switches to the documents view whenever a list is given. A null list is ignored.
      /// </summary>
      public void operation_View_switchToView(List<DataItem> dataList)
      {
          if (dataList != null)
          {
              buttonLoadDocuments_Click(null, null);
          }
      }

      
        private void listBoxDocumentsDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        

        // ******* interface helper methods *************** 
        private bool dataElementIsEmpty(Control box, string data)
        {

            // Only the empty string counts as empty here. It turns the control red and returns
            // true. Any other value turns it white, copies the value into the control and returns
            // false.
            if (data == "")
            {
                box.BackColor = Color.IndianRed;
                return true;
            }
            else
            {
                box.BackColor = Color.White;
                box.Text = data;
                return false;
            }
        }

        /// <summary>
        /// Variant for optional fields. With markBoxAsRed false, an empty value leaves the
        /// control's colour and text alone and a non-empty value is copied in without touching the
        /// colour.
        /// </summary>
        private bool dataElementIsEmpty(Control box, string data, bool markBoxAsRed)
        {
            
            if (markBoxAsRed) {
                return dataElementIsEmpty(box, data);         
            }else {
                if (data == "")
                {
                    return true;
                }else {
                    box.Text = data;
                    return false;
                }           
            }
        }

        /// <summary>
        /// Same check as dataElementIsEmpty, applied to the text already in the control. It is used
        /// when values flow from the form into the shared data.
        /// </summary>
        private bool textBoxElementIsEmpty(Control box)
        {

            if (box.Text == "")
            {
                box.BackColor = Color.IndianRed;
                return true;
            }
            else
            {
                box.BackColor = Color.White;
                return false;
            }
        }

        private void loadLanguage(string language)
        {
            // Language.Languages maps keys to display names. This reverse lookup finds the key for
            // the name chosen in the combo, and that key is then used as the culture name.
            string lang = Language.Languages.FirstOrDefault(x => x.Value == language).Key;

            // A new ResourceManager over the embedded language resources is created on each
            // language change.
            _resman = new ResourceManager("ZalsaTia.LanguageFiles.Language", Assembly.GetExecutingAssembly());

            try
            {
                // If the culture cannot be created, the message is written to the console and _cul
                // keeps its previous value.
                _cul = CultureInfo.CreateSpecificCulture(lang);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }


            // load columns and rows new, for rows read new language resource...

            this.listViewDocuments.Clear();
            // ListView.Clear removes columns as well as items, so the header row is rebuilt below
            // in the new language.
            this.listViewDocuments.Items.Clear(); // delete rows...
            this.initialListView(); // init new columns names



            // The six headers, in the same order as the row values built in
            // operation_View_DataListChanged. Each column is 120 pixels wide.
            List<String> rowNames = new List<String>();
            rowNames.Add(this._resman.GetString("lv_rowName_iCheck", this._cul));
            rowNames.Add(this._resman.GetString("lv_rowName_serial", this._cul));
            rowNames.Add(this._resman.GetString("lv_rowName_deviceName", this._cul));
            rowNames.Add(this._resman.GetString("lv_rowName_operator", this._cul));
            rowNames.Add(this._resman.GetString("lv_rowName_date", this._cul));
            rowNames.Add(this._resman.GetString("lv_rowName_count", this._cul));

            for (int i = 0; i < rowNames.Count; i++)
            {
                listViewDocuments.Columns.Add(rowNames[i], 120);
            }

            // Refills the rows from the stored list so the placeholder count text also appears in
            // the new language.
            this.operation_View_DataListChanged(_dataList);

            // The title entries are replaced with translated ones. The selected index is saved and
            // restored so the chosen title survives the switch; an index of -1 stays unselected.
            int comboTitleSelect = this.combo_Title.SelectedIndex;
            this.combo_Title.Items.Clear();
            this.combo_Title.Items.Add(this._resman.GetString("combo_Title_Mr", this._cul));
            this.combo_Title.Items.Add(this._resman.GetString("combo_Title_Mrs", this._cul));
            this.combo_Title.SelectedIndex = comboTitleSelect;



            // Cleared here; it is set again when the serial number text changes.
            this.label_measureType.Text = "";

            this.label_customerNo.Text = this._resman.GetString("lab_customerNumber", this._cul);

            this.label_Country.Text         = this._resman.GetString("lab_country", this._cul);
            this.label_company.Text         = this._resman.GetString("lab_company", this._cul);
            this.label_city.Text            = this._resman.GetString("lab_city", this._cul);
            this.label_street.Text          = this._resman.GetString("lab_street", this._cul);
            this.label_title.Text           = this._resman.GetString("lab_title", this._cul);
            this.label_phone.Text           = this._resman.GetString("lab_phone", this._cul);
            this.label_surname.Text         = this._resman.GetString("lab_surname", this._cul);
            this.label_firstName.Text       = this._resman.GetString("lab_firstName", this._cul);
            this.label_email.Text           = this._resman.GetString("lab_email", this._cul);
            this.label_language.Text        = this._resman.GetString("lab_language", this._cul);
            this.textbox_typeIcheckInformation.Text        = this._resman.GetString("lab_typeICheckInformation", this._cul);
            this.label_detecting_take_5Minutes.Text        = this._resman.GetString("lab_connecting_take5min", this._cul);
            this.label_please_connect_iCheck.Text         = this._resman.GetString("lab_connectDevice", this._cul);
            this.label_Operator.Text                = this._resman.GetString("lab_operator", this._cul);
            this.label_MeasureType_Info.Text        = this._resman.GetString("lab_measureType", this._cul);
            this.label_iCheckNo.Text                = this._resman.GetString("lab_serial", this._cul);
            this.label_projectName.Text             = this._resman.GetString("lab_deviceName", this._cul);
            this.label_help_you.Text                = this._resman.GetString("lab_help_you", this._cul);
            this.label_techSupport.Text             = this._resman.GetString("lab_techSupport", this._cul);
            this.label_outOfVials.Text              = this._resman.GetString("lab_outOfVials", this._cul);
            this.label_callUs.Text                  = this._resman.GetString("lab_callUs", this._cul);

            this.buttonReaderStartTransfer.Text = this._resman.GetString("btn_startTransfer",   this._cul);

            // Shows the offline notice in the new language, or keeps it blank when a connection
            // was found.
            if (isConnectedToInternet)
                this.lab_noInternet.Text = "";
            else
                this.lab_noInternet.Text            = this._resman.GetString("lab_noInternet", this._cul);

            this.checkBoxAGB.Text                   = this._resman.GetString("chbox_agb", this._cul);
            this.checkBox_GIS.Text                  = this._resman.GetString("chbox_gisEnable", this._cul);
            
            this.labelUpdateTextNewest.Text         = this._resman.GetString("lab_newestVersion", this._cul);
            this.labelUpdateTextCurrent.Text        = this._resman.GetString("lab_currentVersion", this._cul);
            this.buttonUpdateUpdate.Text            = this._resman.GetString("btn_update", this._cul);
            this.buttonSettings_save.Text           = this._resman.GetString("btn_save", this._cul);
            this.buttonSave.Text           = this._resman.GetString("btn_save", this._cul);
            this.button_RssLoad.Text                = this._resman.GetString("btn_reload", this._cul);
            this.btnAGBLesen.Text                   = this._resman.GetString("btn_agb_read", this._cul);

            // Tooltips are set again so they follow the language as well.
            this.tooltip.SetToolTip(buttonLoadDocuments,    this._resman.GetString("tltip_btn_documents", this._cul));
            this.tooltip.SetToolTip(buttonSettings,         this._resman.GetString("tltip_btn_settings",  this._cul));
            this.tooltip.SetToolTip(buttonUpdate,           this._resman.GetString("tltip_btn_update",    this._cul));

            this.tooltip.SetToolTip(buttonReaderStartTransfer,  this._resman.GetString("tltip_btn_startTransfer",this._cul));
            this.tooltip.SetToolTip(buttonDocumentsOpenExcel,   this._resman.GetString("tltip_btn_exportXls",this._cul));
            this.tooltip.SetToolTip(buttonDocumentsOpenPDF,     this._resman.GetString("tltip_btn_exportPdf", this._cul));
            this.tooltip.SetToolTip(buttonDocumentsOpenCSV,     this._resman.GetString("tltip_btn_exportCsv", this._cul));

            this.tooltip.SetToolTip(maskedtextBoxConfigurationSerialNumber, this._resman.GetString("tltip_tbox_deviceID", this._cul));
            this.tooltip.SetToolTip(pictureBoxUSB, this._resman.GetString("tltip_pic_device", this._cul));
            this.tooltip.SetToolTip(btn_iCheckInfo, this._resman.GetString("tltip_pic_device", this._cul));

        }
       
      /// <summary>
      /// Works in two directions. With true, stored values are copied into the form and empty
      /// required fields are marked red. With false, the form is checked and written into the
      /// shared data. Both directions count valid required fields into _correctData and return true
      /// only when the count reaches 7.
      /// </summary>
      private bool checkSettingsData(bool readFromSharedData)
      {
          _correctData = 0;
          if (readFromSharedData)
          {

              // The stored serial key, with dashes removed, must pass MD5Helper verification
              // against the stored customer number while the box is checked. The box starts
              // checked from the layout, so a valid stored key enables GIS at startup. Otherwise
              // the box is unchecked and the GIS button disabled.
              if (MD5Helper.verifyMd5Hash(_appController._SharedObjects._data._CustomerNumber, _appController._SharedObjects._data._SerialKey.Replace("-", "")) && checkBox_GIS.Checked)
              {
                  this.gisCheckedBefore = true;
                  checkBox_GIS.Checked = true;
                  btnGIS.Enabled = true;
              }
              else
              {
                  checkBox_GIS.Checked = false;
                  btnGIS.Enabled = false;
              }

              // The flag is set before the box is checked so that checkBoxAGB_CheckedChanged
              // returns without opening the dialog.
              if (_appController._SharedObjects._data._AGBAccepted)
              {
                  this.agbCheckedBefore = true;
              }
              // The box is set checked whatever the stored flag says. If acceptance was not stored
              // and the box changes from unchecked, the handler opens the terms dialog, and
              // cancelling it exits the application.
              checkBoxAGB.Checked = true;

              // set all values ...
              if (!dataElementIsEmpty(this.textBoxSettings_CustomerNumber, this._appController._SharedObjects._data._CustomerNumber, false))
              {
                  // 24.03 CustomerNo. can be Empty
              }
              // Each required field adds one to the count when it is not empty.
              if (!dataElementIsEmpty(this.textBoxSettings_Country, this._appController._SharedObjects._data._Country)) _correctData++;
              if (!dataElementIsEmpty(this.textBoxSettings_city, this._appController._SharedObjects._data._City)) _correctData++;
              if (!dataElementIsEmpty(this.textBoxSettings_company, this._appController._SharedObjects._data._Company)) _correctData++;
              
              if (!dataElementIsEmpty(this.textBoxSettings_phone, this._appController._SharedObjects._data._Phone, false))
              {
                  // 24.03 phone can be Empty
              }

              // Email counts only if it is non-empty and matches the pattern. Otherwise it ends up
              // red and adds nothing.
              if (!dataElementIsEmpty(this.textBoxSettings_email, this._appController._SharedObjects._data._Email))
              {
                  // check format of email...
                  Regex regex = new Regex(@"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?");

                  if (regex.IsMatch(_appController._SharedObjects._data._Email))
                  {
                      this.textBoxSettings_email.BackColor = Color.White;
                      _correctData++;
                  }
                  else
                  {
                      this.textBoxSettings_email.BackColor = Color.IndianRed;
                  }
              }

              if (!dataElementIsEmpty(this.textBoxSurname, _appController._SharedObjects._data._Surname)) _correctData++;
              if (!dataElementIsEmpty(this.textBoxSettings_name, _appController._SharedObjects._data._Name)) _correctData++;
              if (!dataElementIsEmpty(this.textBoxSettings_street, _appController._SharedObjects._data._Street))
              {
                  // 24.03 street can be Empty
              }
              // Title is the seventh counted field. It fails when the stored title is an empty
              // string.
              if (!dataElementIsEmpty(this.combo_Title, this._appController._SharedObjects._data._Title)) _correctData++;

              // Applies the stored language to all texts first, then shows its name in the combo.
              this.loadLanguage(_appController._SharedObjects._data._Language);
              this.comboBoxLanguage.Text = _appController._SharedObjects._data._Language;
              
          }else
          {
              // set from data...
              _appController._SharedObjects._data._CustomerNumber = this.textBoxSettings_CustomerNumber.Text;

              // Customer number, phone and street are stored exactly as typed, even when empty,
              // and are not counted.
              _appController._SharedObjects._data._Phone = this.textBoxSettings_phone.Text;
              _appController._SharedObjects._data._Street = this.textBoxSettings_street.Text;
              
              // Each required field is stored only when it is non-empty. An empty field is marked
              // red and the previously stored value stays unchanged.
              if (!textBoxElementIsEmpty(this.textBoxSettings_Country))
              {
                  _appController._SharedObjects._data._Country = this.textBoxSettings_Country.Text;
                  _correctData++;
              }
              if (!textBoxElementIsEmpty(this.textBoxSettings_city))
              {
                  _appController._SharedObjects._data._City = this.textBoxSettings_city.Text;
                  _correctData++;
              }
              if (!textBoxElementIsEmpty(this.textBoxSettings_company))
              {
                  _appController._SharedObjects._data._Company = this.textBoxSettings_company.Text;
                  _correctData++;
              }
              if (!textBoxElementIsEmpty(this.textBoxSettings_email))
              {
                  // check format of email...
                  Regex regex = new Regex(@"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?");

                  // An invalid address is marked red and not stored, so the previous email remains
                  // in the shared data.
                  if (regex.IsMatch(this.textBoxSettings_email.Text))
                  {
                      this.textBoxSettings_email.BackColor = Color.White;
                      _appController._SharedObjects._data._Email = this.textBoxSettings_email.Text;
                      _correctData++;
                  }
                  else
                  {
                      this.textBoxSettings_email.BackColor = Color.IndianRed;
                  }
              }
              if (!textBoxElementIsEmpty(this.textBoxSurname))
              {
                  _appController._SharedObjects._data._Surname = this.textBoxSurname.Text;
                  _correctData++;
              }
              if (!textBoxElementIsEmpty(this.textBoxSettings_name))
              {
                  _appController._SharedObjects._data._Name = this.textBoxSettings_name.Text;
                  _correctData++;
              }
              // combo_Title has empty text when no title is selected, which fails this check.
              if (!textBoxElementIsEmpty(this.combo_Title))
              {
                  _appController._SharedObjects._data._Title = this.combo_Title.Text;
                  _correctData++;
              }

              // The language is always stored, whatever the other fields hold.
              _appController._SharedObjects._data._Language = this.comboBoxLanguage.Text;
          }

          
          // Example: with every field filled but the email "abc", the count is 6, so the result is
          // false.
          if ( _correctData == _correctNeeded)
              return true;

          return false;
      }


        /// <summary>
        /// Re-runs the stored-data check on every tab change and asks for the holdings page when it
        /// fails.
        /// </summary>
        private void tabControlMainView_SelectedIndexChanged(object sender, EventArgs e)
        {

          // check if data correct if not, lock tab pages Reader and Holdings
            if (!checkSettingsData(true)) this.tabControlMainView.SelectTab(this.tabPageHoldings);

        }
      

        /// <summary>
        /// Exports the selected row only. Because rows are shown in reverse, the list index is the
        /// row count minus the row index minus one: with 3 rows, row 0 maps to _dataList[2] and row
        /// 2 maps to _dataList[0].
        /// </summary>
        private void buttonDocumentsOpenExcel_Click(object sender, EventArgs e)
        {
            if (listViewDocuments.SelectedIndices.Count > 0)
            {
                int index = listViewDocuments.Items.Count - listViewDocuments.SelectedIndices[0] - 1;

                // The user picks the target file. The controller does the export, and cancelling
                // the dialog does nothing.
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.FileName = "measurement.xlsx";
                dialog.DefaultExt = ".xlsx";
                dialog.Filter = "XLSX Excel 2007/2010 Files (.xlsx)|*.xlsx";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this._appController.ExportEXCEL(_dataList[index], dialog.FileName);
                }

            }
        }

        /// <summary>
        /// Same index flip and flow as the Excel export, with a CSV target.
        /// </summary>
        private void buttonDocumentsOpenCSV_Click(object sender, EventArgs e)
        {
            if (listViewDocuments.SelectedIndices.Count > 0)
            {
                int index = listViewDocuments.Items.Count - listViewDocuments.SelectedIndices[0] - 1;

                SaveFileDialog dialog = new SaveFileDialog();
                dialog.FileName = "measurement.csv";
                dialog.DefaultExt = ".csv";
                dialog.Filter = "CSV Files (.csv)|*.csv";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this._appController.ExportCSV(_dataList[index], dialog.FileName);
                }

            }
        }

        /// <summary>
        /// Same index flip and flow as the Excel export, with a PDF target.
        /// </summary>
        private void buttonDocumentsOpenPDF_Click(object sender, EventArgs e)
        {
            if (listViewDocuments.SelectedIndices.Count > 0)
            {
                int index = listViewDocuments.Items.Count - listViewDocuments.SelectedIndices[0] - 1;

                SaveFileDialog dialog = new SaveFileDialog();
                dialog.FileName = "measurement.pdf";
                dialog.DefaultExt = ".pdf";
                dialog.Filter = "Adobe PDF-Dateien (.pdf)|*.pdf";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this._appController.ExportPDF(_dataList[index], dialog.FileName );
                }

            }
        }

        
        /// <summary>
        /// Replaces the server version label, which until then shows the local version set in
        /// initializeConnections.
        /// </summary>
        public void setServerVersion(VersionNumber version)
        {
            this.labelUpdateViewServer.Text = version.ToString();
            
        }

        /// <summary>
        /// Enables the update panel and clears isNewestVersion, so the next click on the update
        /// button raises event_View_UpdateBegin.
        /// </summary>
        public void setUpdateAvailable()
        {
            this.panelUpdate.Enabled = true;
            this.isNewestVersion = false;
        }

        /// <summary>
        /// Three outcomes. Offline shows the no-internet text. Online with the newest version shows
        /// a "current version installed" text. Otherwise the update event is raised.
        /// </summary>
        private void buttonUpdateUpdate_Click(object sender, EventArgs e)
        {
            if (!isConnectedToInternet)
            {
                lab_noInternet.Text = _resman.GetString("lab_noInternet", this._cul);
            }else
            {

                if (isNewestVersion)
                {
                    lab_noInternet.Text = _resman.GetString("lab_actualVersionInstalled", this._cul);
                }else{
                    // Without a subscriber the click does nothing.
                    if (event_View_UpdateBegin != null)
                    {
                       // used to start update...
                        event_View_UpdateBegin();
                    }
                }
               
            }
        }

        
        /// <summary>
        /// Any edit to a settings field enables the save button again.
        /// </summary>
        private void textBoxSettings_TextChanged(object sender, EventArgs e)
        {
            this.buttonSettings_save.Enabled = true;
        }

        /// <summary>
        /// checkSettingsData(false) writes the form into the shared data. When all seven required
        /// fields pass, the device panel is shown. Save is disabled afterwards either way until the
        /// next edit.
        /// </summary>
        private void buttonSettings_save_Click(object sender, EventArgs e)
        {
            // check validation ...
            if (this.checkSettingsData(false))
            {
                this.btn_iCheckInfo_Click(sender, e);
                

            }
            this.buttonSettings_save.Enabled = false;

        }

        private void label_customerNo_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Checking the box opens the serial key dialog for the current customer number unless a
        /// key was already accepted. Unchecking it disables the GIS button. agb_canceled unchecks
        /// the box, which runs this handler again through its else branch.
        /// </summary>
        private void checkBox_GIS_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_GIS.Checked)
            {
                if (!gisCheckedBefore)
                {
                    AGB agb = new AGB(textBoxSettings_CustomerNumber.Text, true);
                    agb.ok += new agb_OK(agb_accepted);
                    agb.cancel += new agb_CANCEL(agb_canceled);

                    agb.ShowDialog();

                }

            }else
            {
                btnGIS.Enabled = false;
            }
            
        }


        /// <summary>
        /// Stores the returned key, then writes the whole form into the shared data through
        /// checkSettingsData(false), which also recounts _correctData before GIS is enabled.
        /// </summary>
        private void agb_accepted(string serialKey)
        {

            _appController._SharedObjects._data._SerialKey = serialKey;
            checkSettingsData(false);
            gisCheckedBefore = true;
            btnGIS.Enabled = true;
        }

        /// <summary>
        /// Turns the GIS option back off when the key dialog is cancelled.
        /// </summary>
        private void agb_canceled()
        {
            checkBox_GIS.Checked = false;
            btnGIS.Enabled = false;
        }
        
        /// <summary>
        /// Raises the GIS event, then starts a transfer on the first device if the connected panel
        /// is enabled and visible.
        /// </summary>
        private void btnGIS_Click(object sender, EventArgs e)
        {
            event_userClickedGIS();

            if (this.panel_iCheckInfo_Connected.Enabled && this.panel_iCheckInfo_Connected.Visible)
            {
                event_View_TransmissionBeginOn(this._devices[0]);

            }
            
          
        }

        /// <summary>
        /// Needs a non-empty _dataList. It returns the last stored item, which is the top row in
        /// the list view.
        /// </summary>
        public DataItem getLastItem()
        {
            return _dataList[_dataList.Count - 1];
        }

        private void tabPageReader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checking the box asks for acceptance of the terms unless acceptance is already known.
        /// Unchecking withdraws acceptance.
        /// </summary>
        private void checkBoxAGB_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAGB.Checked)
            {
                if (agbCheckedBefore) return;

                AGB agb = new AGB(true);
                agb.ok += new agb_OK(agb_ok);
                agb.cancel += new agb_CANCEL(agb_cancel);
                agb.ShowDialog();
            }else
            {
                // Clears the flag and the stored acceptance and hash, so checking the box again
                // shows the dialog.
                agbCheckedBefore = false;
                // clear agb entry in config file
                _appController._SharedObjects._data._AGBAccepted = false;
                _appController._SharedObjects._data._AGBHash = "";
            }
        }

        /// <summary>
        /// Refusing the terms ends the application.
        /// </summary>
        private void agb_cancel()
        {
            agbCheckedBefore = false;
            // close application
            Application.Exit();
        }

        /// <summary>
        /// Only the acceptance is recorded here; the key passed in is not stored.
        /// </summary>
        private void agb_ok(string serialKey)
        {
            agbCheckedBefore = true;
            _appController._SharedObjects._data._AGBAccepted = true;
        }

       
        /// <summary>
        /// Clears the holder, shows the settings panel, and lets checkSettingsData(false) check the
        /// current fields, write them into the shared data and recount them.
        /// </summary>
        private void loadSettingsPanel()
        {
            // remove all containers from panel data... then add panel...
            deletePanelControls();
            this.panelSettingsData.Location = new Point(0, 0);
            this.panelDataHolder.Controls.Add(this.panelSettingsData);

            //data filling
            checkSettingsData(false);

            // Save starts disabled and becomes enabled through the TextChanged handlers.
            this.buttonSettings_save.Enabled = false;
        }

        /// <summary>
        /// Shows the settings panel and hides the export buttons. Settings stay reachable even when
        /// the data is incomplete.
        /// </summary>
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            loadSettingsPanel();
            enableExportButtons(false);
            // reset images...
            set_non_active_images();
            // set buttonSettings as Highlight...
            this.buttonSettings.Image = new Bitmap(Properties.Resources._1_user_active);
        }


        /// <summary>
        /// Returns whether all three device fields are valid. Only when they are, and a listener
        /// exists, are the edited values copied into _device and handed to the controller together
        /// with this form.
        /// </summary>
        private bool buttonSave_Click(object sender, EventArgs e)
        {
            bool terminate = true;
            // save all things..
            if (this.textBoxConfigurationName.Text.Length <= 1 || this.textBoxConfigurationName.Text.Equals(""))
            {
                // A name of one character or fewer fails, so "A" turns red and "AB" passes. The
                // operator field below follows the same rule.
                this.textBoxConfigurationName.BackColor = Color.IndianRed;
                terminate = false;
            }else
            {
                this.textBoxConfigurationName.BackColor = System.Drawing.SystemColors.Control;
            }

            if (this.textBoxOperator.Text.Length <= 1 || this.textBoxOperator.Text.Equals(""))
            {
                this.textBoxOperator.BackColor = Color.IndianRed;
                terminate = false;
            }else
            {
                this.textBoxOperator.BackColor = System.Drawing.SystemColors.Control;
            }

            // The serial must fill its mask and have a recognised prefix, which shows as a
            // non-empty measure-type label.
            if (!this.maskedtextBoxConfigurationSerialNumber.MaskFull || this.label_measureType.Text.Equals(""))
            {
                this.maskedtextBoxConfigurationSerialNumber.BackColor = Color.IndianRed;
                terminate = false;
            }else
            {
                this.maskedtextBoxConfigurationSerialNumber.BackColor = System.Drawing.SystemColors.Control;

            }

            if (terminate)
            if (event_view_userUpdateReady != null)
            {
                _device.Viewable = true;
                _device.DeviceName = this.textBoxConfigurationName.Text;
                _device.Operator = this.textBoxOperator.Text;
                _device.DeviceSerialNumber = maskedtextBoxConfigurationSerialNumber.Text;
                    // The label text, such as "Iron", is upper-cased to "IRON" and parsed back
                    // into the enum value.
                    _device.MeasureType = (ICheckMeasureType) Enum.Parse(typeof(ICheckMeasureType), label_measureType.Text.ToUpper());

                event_view_userUpdateReady(_device, this);
            }

            return terminate;
        }

        private void comboBoxUSBID_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Empties the holder so that the panel added next is the only one shown.
        /// </summary>
        private void deletePanelControls()
        {
            foreach (Control c in panelDataHolder.Controls)
            {
                panelDataHolder.Controls.Remove(c);
            }
        }

        /// <summary>
        /// Also re-queues through BeginInvoke while the window handle does not yet exist, so a
        /// transfer-end callback during startup is not run directly.
        /// </summary>
        private void buttonLoadDocuments_Click(object sender, EventArgs e)
        {
            if (this.InvokeRequired || !this.IsHandleCreated)
            {
                MethodInvoker del = delegate
                {
                    buttonLoadDocuments_Click(sender, e);
                };
                this.BeginInvoke(del);
            }else
            {
                // The documents view stays closed until the last settings check counted all seven
                // required fields.
                if (_correctData < _correctNeeded) return; // not allowed...

                this.deletePanelControls();

                // add the document list view...
                this.listViewDocuments.Location = new Point(0, 0);
                this.panelDataHolder.Controls.Add(this.listViewDocuments);
                // Selects the top row, which is the newest item, so the export buttons work at
                // once without a click.
                if (this.listViewDocuments.Items.Count > 0) {
                    this.listViewDocuments.Focus();

                    this.listViewDocuments.Items[0].Selected = true;

                }
                // reset images...
                set_non_active_images();
                // set buttonLoadDocuments as Highlight...
                this.buttonLoadDocuments.Image = new Bitmap(Properties.Resources._3_Download_active);

                // Export buttons appear only while the documents view is shown.
                enableExportButtons(true);
            }
        }

        /// <summary>
        /// Gives all five toolbar buttons a standard style with no border.
        /// </summary>
        private void deleteButtonFrames()
        {
            deleteButtonFrame(this.buttonSettings);
            deleteButtonFrame(this.btn_iCheckInfo);
            deleteButtonFrame(this.buttonLoadDocuments);
            deleteButtonFrame(this.buttonUpdate);
            deleteButtonFrame(this.button_help);
        }
        private void deleteButtonFrame(Button btn)
        {
            btn.FlatStyle = FlatStyle.Standard;
            btn.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            btn.FlatAppearance.BorderSize = 0;
        }
        /// <summary>
        /// Clears the frames on every toolbar button; the button passed in gets the same reset as
        /// the others.
        /// </summary>
        private void markButtonFrame(Button btn)
        {
            deleteButtonFrames();
        }

        /// <summary>
        /// Same seven-field gate as the documents view, then shows the update panel.
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            if (_correctData < _correctNeeded) return; // not allowed...

            deletePanelControls();
            this.panelFullUpdate.Location = new Point(0, 0);
            this.panelDataHolder.Controls.Add(this.panelFullUpdate);

            // reset images...
            set_non_active_images();
            // set buttonUpdate as Highlight...
            this.buttonUpdate.Image = new Bitmap(Properties.Resources._4_update_active);

            enableExportButtons(false);

        }

        /// <summary>
        /// Clicking the field empties it, so any click means retyping the value.
        /// </summary>
        private void textBoxConfigurationName_Click(object sender, EventArgs e)
        {
            this.textBoxConfigurationName.Text = "";
        }

        private void textBoxOperator_Click(object sender, EventArgs e)
        {
           this.textBoxOperator.Text = "";
        }

        /// <summary>
        /// Clearing the serial also clears the measure type, so buttonSave_Click rejects the serial
        /// until it is typed again.
        /// </summary>
        private void maskedtextBoxConfigurationSerialNumber_Click(object sender, EventArgs e)
        {
            this.maskedtextBoxConfigurationSerialNumber.Text = "";
            label_measureType.Text = "";
        }

        /// <summary>
        /// Applies the new language right away and enables save so the choice can be stored.
        /// </summary>
        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.loadLanguage(comboBoxLanguage.Text);
            this.buttonSettings_save.Enabled = true;
        }

        /// <summary>
        /// Finds the feed item with the selected title. Every match is applied in turn, so with
        /// duplicate titles the last one stays shown. The summary is inserted as HTML wrapped in
        /// font tags.
        /// </summary>
        private void comboBox_Feeds_SelectedIndexChanged(object sender, EventArgs e)
        {
            // aller feeds durchgehen, den text und summary holen...
            foreach (SyndicationItem z in this._feed.Items)
            {
                if (z.Title.Text.Equals(this.comboBox_Feeds.SelectedItem.ToString()))
                {
                    label_RSSTitle.Text = z.Title.Text + " - Date: " + z.PublishDate.Date.ToShortDateString();
                    webBrowser1.DocumentText = "<font face='Apex New Truetype Book'><font size ='2'>" + z.Summary.Text + "</font></font>";
                }
            }
        }

        private void button_RssLoad_Click(object sender, EventArgs e)
        {
            if (this.event_view_userReloadRss != null)
                event_view_userReloadRss();

        }

        /// <summary>
        /// Fills the news combo from the feed, marshalled to the UI thread.
        /// </summary>
        public void operation_View_RssFeedLoaded(SyndicationFeed feed)
        {
            if (this.InvokeRequired || !this.IsHandleCreated)
            {
                MethodInvoker del = delegate
                {
                    operation_View_RssFeedLoaded(feed);
                };
                this.BeginInvoke(del);
            }else
            {
                // _feed is stored before the combo is filled, because selecting index 0 fires
                // comboBox_Feeds_SelectedIndexChanged, which reads _feed. An empty feed leaves the
                // combo without a selection.
                this._feed = feed;

                this.comboBox_Feeds.Items.Clear();

                foreach (SyndicationItem item in feed.Items)
                {
                    this.comboBox_Feeds.Items.Add(item.Title.Text);
                }
                this.button_RssLoad.Visible = true;
                this.comboBox_Feeds.Visible = true;
                if (this.comboBox_Feeds.Items.Count > 0)
                    this.comboBox_Feeds.SelectedIndex = 0;
            }
            

        }

        /// <summary>
        /// Derives the measure type from the first two letters once the text is at least 11
        /// characters long. For example, a serial starting with "IR" gives "Iron". Shorter text or
        /// an unknown prefix clears the label, which makes buttonSave_Click reject the serial.
        /// </summary>
        private void maskedtextBoxConfigurationSerialNumber_TextChanged(object sender, EventArgs e)
        {
            if (maskedtextBoxConfigurationSerialNumber.Text.Length >= 11)
            {
                    switch (maskedtextBoxConfigurationSerialNumber.Text.Substring(0, 2)) {
                        case "IR":
                            label_measureType.Text = ICheckMeasureType.IRON.ToString().Substring(0, 1) + ICheckMeasureType.IRON.ToString().Substring(1).ToLower(); // "Iron"
                            break;
                        case "IO":
                            label_measureType.Text = ICheckMeasureType.IODINE.ToString().Substring(0, 1) + ICheckMeasureType.IODINE.ToString().Substring(1).ToLower(); // "Iodine"
                            break;
                        case "ZN":
                        label_measureType.Text = ICheckMeasureType.ZINK.ToString().Substring(0, 1) + ICheckMeasureType.ZINK.ToString().Substring(1).ToLower(); // "Zink";
                            break;
                        case "CA":
                            label_measureType.Text = ICheckMeasureType.CAROTENE.ToString().Substring(0, 1) + ICheckMeasureType.CAROTENE.ToString().Substring(1).ToLower(); // "Carotene";
                            break;
                        case "CR":
                        label_measureType.Text = ICheckMeasureType.CHROMA.ToString().Substring(0, 1) + ICheckMeasureType.CHROMA.ToString().Substring(1).ToLower(); // "Chroma";
                            break;
                        case "FL":
                        label_measureType.Text = ICheckMeasureType.FLUORO.ToString().Substring(0, 1) + ICheckMeasureType.FLUORO.ToString().Substring(1).ToLower(); // "Fluoro";
                            break;

                        case "CE":
                            label_measureType.Text = ICheckMeasureType.EGG.ToString().Substring(0, 1) + ICheckMeasureType.EGG.ToString().Substring(1).ToLower();// "Egg";
                            break;

                        // Any other prefix leaves the type empty.
                        default:
                            label_measureType.Text = "";
                            break;
                    }
                
            }else
            {
                label_measureType.Text = "";
            }
        }

        /// <summary>
        /// An edit to the customer number enables save.
        /// </summary>
        private void textBoxSettings_CustomerNumber_TextChanged(object sender, EventArgs e)
        {
            this.buttonSettings_save.Enabled = true;
        }

        /// <summary>
        /// An edit to the surname enables save.
        /// </summary>
        private void textBoxSurname_TextChanged(object sender, EventArgs e)
        {
            this.buttonSettings_save.Enabled = true;
        }

        private void textBoxConfigurationName_Leave(object sender, EventArgs e)
        {
        }

        private void textBoxOperator_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the terms for reading, wired to the same handlers as the serial key dialog:
        /// accepting stores the returned key and enables GIS, and cancelling unchecks the GIS
        /// option.
        /// </summary>
        private void btnAGBLesen_Click(object sender, EventArgs e)
        {
            AGB agb = new AGB(false);
            agb.ok += new agb_OK(agb_accepted);
            agb.cancel += new agb_CANCEL(agb_canceled);

            agb.ShowDialog();
        }

        /// <summary>
        /// Shows the help panel, highlights the help button and hides the export buttons. The
        /// seven-field gate does not apply here.
        /// </summary>
        private void button_help_Click(object sender, EventArgs e)
        {
            deletePanelControls();
            this.panel_Help.Location = new Point(0, 0);
            this.panelDataHolder.Controls.Add(this.panel_Help);

            // reset images...
            set_non_active_images();
            // set button_help as Highlight...
            this.button_help.Image = new Bitmap(Properties.Resources._5_help_active);

            enableExportButtons(false);
        }

        /// <summary>
        /// Shows the not-connected panel when no device is listed and the connected panel
        /// otherwise, then highlights the device button.
        /// </summary>
        private void btn_iCheckInfo_Click(object sender, EventArgs e)
        {
            deletePanelControls();
            this.panel_iCheckInfo_Connected.Location = new Point(0, 0);
            if (this._devices.Count == 0)
                this.panelDataHolder.Controls.Add(this.panel_iCheckInfo_Not_Connected);
            else
                this.panelDataHolder.Controls.Add(this.panel_iCheckInfo_Connected);


            // reset images...
            set_non_active_images();
            // set btn_iCheckInfo as Highlight...
            this.btn_iCheckInfo.Image = new Bitmap(Properties.Resources._2_transfer_active);
            enableExportButtons(false);
        }

        /// <summary>
        /// Visibility and enabled state always change together, so hidden export buttons cannot be
        /// triggered.
        /// </summary>
        private void enableExportButtons(bool enable = true)
        {
            this.buttonDocumentsOpenExcel.Visible   = enable;
            this.buttonDocumentsOpenPDF.Visible     = enable;
            this.buttonDocumentsOpenCSV.Visible     = enable;

            this.buttonDocumentsOpenExcel.Enabled = enable;
            this.buttonDocumentsOpenPDF.Enabled = enable;
            this.buttonDocumentsOpenCSV.Enabled = enable;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void pictureBoxUSB_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Leaving an empty serial field also clears the measure type.
        /// </summary>
        private void maskedtextBoxConfigurationSerialNumber_Leave(object sender, EventArgs e)
        {
            if (this.maskedtextBoxConfigurationSerialNumber.Text.Equals(""))
            {
                label_measureType.Text = "";
            }
        }

        /// <summary>
        /// Opens a fixed web address through the shell's default handler.
        /// </summary>
        private void pictureBoxLogo_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.labvendor.example");
        }

        /// <summary>
        /// Opens the support contact address through the shell's default handler.
        /// </summary>
        private void link_tech_supp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.labvendor.example/customer-service/contact");
        }

        /// <summary>
        /// Opens the shop address through the shell's default handler.
        /// </summary>
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.labvendor.example/shop");
        }

        private void panel_iCheckInfo_Connected_Paint(object sender, PaintEventArgs e)
        {

        }
     }
}
