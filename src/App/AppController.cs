using ZalsaTia.App.Data;
using ZalsaTia.App.Data.Export;
using ZalsaTia.App.Devices;
using ZalsaTia.App.GIS;
using ZalsaTia.App.RSS;
using ZalsaTia.App.Server;
using ZalsaTia.App.Share;
using ZalsaTia.App.Update;
using ZalsaTia.App.Views;
using ZalsaTia.App.Views.GIS;
using ZalsaTia.View;
using FTD2XX_NET;
using System;
using System.Collections.Generic;
using System.Management;
using System.Reflection;
using System.Windows.Forms;

namespace ZalsaTia.App
{
    /// <summary>
    /// Controller fot the application
    /// </summary>
    public class AppController : IDisposable
    {
        private const bool _TRANSFERUSERINFORMATION = true;
        private const bool _SHOWRRSNEWS = false;

        #region Propertys

        /// <summary>
        /// Shared Object that holds the actuall devices Information
        /// </summary>
        public SharedObjects _SharedObjects { get; set; }
        /// <summary>
        /// DeviceHandler Object
        /// </summary>
        private Devices.Devices _DevicesHandler { get; set; }
        /// <summary>
        /// View Object
        /// </summary>
        private formMainWindow _View { get; set; }
        /// <summary>
        /// Transmission Controller Object
        /// </summary>
        private TransmissionController _TransmissionController { get; set; }
        /// <summary>
        /// User device configuration Helper
        /// </summary>
        private UserDeviceConfigurationHelper _UDCH { get; set; }
        /// <summary>
        /// Data object 
        /// </summary>
        private Data.Data _Data { get; set; }
        /// <summary>
        /// Transfer view controller
        /// </summary>
        private TransferViewHelper _TVC { get; set; }
        /// <summary>
        /// Update controllor object
        /// </summary>
        private UpdateController _UpdateController { get; set; }
        /// <summary>
        /// GIS Helper
        /// </summary>
        private GISHelper _GisController { get; set; }
        /// <summary>
        /// Server Communication Object
        /// </summary>
        private ServerController _ServerController { get; set; }
        /// <summary>
        /// Encryption controller object
        /// </summary>
        private EncryptionController _EncryptionController { get; set; }
        /// <summary>
        /// User Account Information object
        /// </summary>
        private UserInformations _UserInfo { get; set; }
        /// <summary>
        /// containes the Actuall Version
        /// </summary>
        public VersionNumber _Version { get; private set; }
        /// <summary>
        /// RSS-Feed Controller object
        /// </summary>
        private RssController _RssController { get; set; }

        #endregion

        #region Privates
        private bool _isDisposed = false;
        /// <summary>
        /// Set only in the constructor and never re-checked, so going online or offline later has
        /// no effect on what this instance wires up.
        /// </summary>
        private bool _isInternetConnected = false;
        #endregion

        /// <summary>
        /// instanctiate the Application
        /// </summary>
        /// <param name="view">the view component</param>
        public AppController(formMainWindow view)
        {
            #region checkVersion
            // Only Major, Minor and Revision go into the VersionNumber; Build is dropped, so two
            // builds that differ only in Build compare as equal against the server version.
            String fileName;
            fileName = Assembly.GetEntryAssembly().Location;
            Version cVersion = AssemblyName.GetAssemblyName(fileName).Version;
            if (cVersion != null)
            {
                _Version = new VersionNumber((uint)cVersion.Major, (uint)cVersion.Minor, (uint)cVersion.Revision);
            }
            else
            {
                // Fallback so that _Version is never null when the update controller and the
                // version comparison use it.
                _Version = new VersionNumber(1, 0, 0);
            }
            #endregion

            // Connectivity is checked once here. When offline, _EncryptionController and _UserInfo
            // stay null, so every later use of them is guarded by this same flag or by a null
            // check.
            _isInternetConnected = ServerController.checkConnections();
            if (_isInternetConnected)
            {
                _EncryptionController = new EncryptionController();

            }
            _UpdateController = new UpdateController(_Version);
            _ServerController = new ServerController();
            _GisController = new GISHelper(_ServerController);
            #region instantiate Object

            _View = view;

            _DevicesHandler = new Devices.Devices();

            _SharedObjects = new SharedObjects();

            _UDCH = new UserDeviceConfigurationHelper(_View);

            _Data = new Data.Data();

            _TransmissionController = new TransmissionController();

            _TVC = new TransferViewHelper(_View);

            // Needs the encryption controller, so it can only be created under the same online
            // condition.
            if (_isInternetConnected) _UserInfo = new UserInformations(_SharedObjects._data, _Data, _EncryptionController);

            #endregion

            #region setUPeVENThANDLERS
            #region Devices Handler
            // Device changes flow from the hardware handler into SharedObjects, which then
            // notifies the view and the configuration helper.
            _DevicesHandler.event_Devices_DeviceChanged += _SharedObjects.operation_SharedObject_DevicesChanged;
            #endregion
            #region Sharc Object
            _SharedObjects.event_SharedObject_DeviceChanged += _View.operation_MainView_DeviceChange;
            // A known device goes to the configuration helper as already configured; an unknown
            // device takes the separate user-configuration event below, and the view shows it too.
            _SharedObjects.event_SharedObject_DeviceChanged += _UDCH.operation_UDCH_DeviceAlreadyConfigured;
            _SharedObjects.event_SharedObject_DeviceNeedUserConfiguration += _View.operation_MainView_DeviceChange;
            _SharedObjects.event_SharedObject_DeviceNeedUserConfiguration += _UDCH.operation_UDCH_DeviceUserConfiguration;
            #endregion
            #region UDCH
            // User edits go back into SharedObjects, which raises DeviceChanged again for the
            // view.
            _UDCH.event_UDCH_DevicesChanged += _SharedObjects.operation_SharedObject_UserUpdatedData;
            _UDCH.event_UDCH_userUpdateInfo += _View.operation_view_userUpdateInfo;
            #endregion
            #region _View
            _View.event_AppWillClose += operation_AppWillClose;
            _View.event_View_TransmissionBeginOn += _TransmissionController.operation_TC_TransmissionBeginOn;
            _View.event_View_UpdateBegin += _UpdateController.Operation_BeginUpdate;
            _View.event_view_userUpdateReady += _UDCH.operation_UDCH_UserUpdateReady;
            _View.event_View_UserWantDeviceInfoUpdate += _UDCH.operation_UDCH_UserWantUpdateInfo;
            _View.event_userClickedGIS += _GisController.setGISClicked;
            #endregion
            #region Transmission Controller
            // TransmissionEnded has three subscribers (Data, transfer view, GIS). A multicast
            // event calls them in the order added, so Data handles the end before the view and GIS
            // react.
            _TransmissionController.event_TC_TransmissionNewDataAvailable += _Data.operation_Data_newDataAvailable;
            _TransmissionController.event_TC_TransmissionEnded += _Data.operation_Data_TransmissionEnded;
            _TransmissionController.event_TC_NeedTransmissionToStart += _TVC.operation_NeedTransmissionToStart;
            _TransmissionController.event_TC_TransmissionProceededTo += _TVC.operation_TVH_TransmissionProceededTo;
            _TransmissionController.event_TC_TransmissionEnded += _TVC.operation_TVH_TransmissionEnded;
            _TransmissionController.event_TC_TransmissionStarted += _TVC.operation_TVH_TransmissionStarted;
            _TransmissionController.event_TC_TransmissionWait += _TVC.operation_TVH_TransmissionWait;
            _TransmissionController.event_TC_TransmissionEnded += _GisController.operation_GIS_TransmissionEnded;
            #endregion
            #region Data object
            _Data.event_TC_DataReciveEnded += _TVC.operation_TVH_DataReciveEnded;
            _Data.event_Data_dataListChanged += _View.operation_View_DataListChanged;
            // Added after the list-refresh handler, so the view switches only after the list has
            // been updated.
            _Data.event_Data_dataListChanged += _View.operation_View_switchToView;
            if (_isInternetConnected)
            {
                // A completed transmission starts the user-information transfer only when online
                // at startup.
                _Data.event_Data_TransmissionCompleted += _UserInfo.operation_Data_TransmissionCompleted;
            }
            #endregion
            
            #region Encryption Controller
            if (_isInternetConnected)
            {
                // Sending starts from the encryption-ready event, so transfer waits until key
                // exchange has finished.
                _EncryptionController.event_ENC_encryptingReady += _UserInfo.startTransferData;
            }
            #endregion
            #region User Info
            if (_isInternetConnected)
            {
                _UserInfo.event_userinfo_datalist_changed += _View.operation_View_DataListChanged;
            }
            #endregion
            #region update controller
            _UpdateController.event_update_UpdateAvailable += operation_ServerVersionAvailable;
            #endregion
            #region GIS
            // GIS gets the last file from the view on request instead of holding its own
            // reference.
            _GisController.event_needLastFile += _View.getLastItem;
            #endregion
            #endregion
        }
        /// <summary>
        /// Method to start all the threads for the Application 
        /// </summary>
        public void startApplicationThreads()
        {
            if (_isInternetConnected)
            {
                _UpdateController.pull();
            }
            _DevicesHandler.discover();
            // Checks for null rather than the flag; both are equivalent because the controller
            // exists only when the flag was true.
            if(_EncryptionController != null)_EncryptionController.keyExchange();
        }
        /// <summary>
        /// export handler for excel
        /// </summary>
        /// <param name="dataItem">the item to export</param>
        /// <param name="location">the location of the file</param>
        internal void ExportEXCEL(DataItem dataItem, string location)
        {
            Exporter.exportXLSX(dataItem , location);
        }
        /// <summary>
        /// export handler for CSV
        /// </summary>
        /// <param name="dataItem">the item to export</param>
        /// <param name="location">the location of the file</param>
        internal void ExportCSV(DataItem dataItem, string location)
        {
            Exporter.ExportCSV(dataItem, location);
        }
        /// <summary>
        /// export handler for PDF
        /// </summary>
        /// <param name="dataItem">the item to export</param>
        /// <param name="location">the location of the file</param>
        internal void ExportPDF(DataItem dataItem, String location)
        {
            Exporter.exportPDF(dataItem, location);
        }
        /// <summary>
        /// recives an dataItem list
        /// </summary>
        /// <returns></returns>
        public List<DataItem> getDataItemList()
        {
            return _Data._data_dataList;
        }

        #region Event Handlers
        /// <summary>
        /// operation for handling the update information of the server
        /// </summary>
        /// <param name="updateInfo">the update information of the server</param>
        public void operation_ServerVersionAvailable(ZalsaTiaUpdateInformation updateInfo)
        {
            try
            {
                // Only a strictly higher server version marks an update. Otherwise the local
                // version is shown as the server version.
                if (updateInfo.VersionNumber.isHigherThan(_Version))
                {
                    _View.setServerVersion(updateInfo.VersionNumber);
                    _View.setUpdateAvailable();
                    _View.Refresh();
                }
                else
                {
                    _View.setServerVersion(_Version);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        public void operation_AppWillClose()
        {

        }
        #endregion

        #region Disposeing
        public void Dispose()
        {
            Dispose(true);
            // Explicit disposal has already cleared the references, so the finalizer is not
            // needed.
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing once _isDisposed is set.
            if (!_isDisposed)
            {
                if (disposing)
                {
                    _DevicesHandler.Dispose();
                    _SharedObjects.Dispose();
                    _TransmissionController.Dispose();
                    _UpdateController.Dispose();
                    _Data.Dispose();
                }
                // References are cleared on both the dispose and the finalizer path; members are
                // only disposed when disposing is true.
                _DevicesHandler = null;
                _SharedObjects = null;
                _TransmissionController = null;
                _UpdateController = null;
                _Data = null;
                _isDisposed = true;
            }
        }
        ~AppController()
        {
            // Stops the polling thread, which nothing else ends; the handler is missing when the
            // constructor threw before creating it.
            if (_DevicesHandler != null) _DevicesHandler.Dispose(true);
            Dispose(false);
        }
        #endregion
    }
}
