/*
 * Keeps the application's settings, loaded from config.xml in the local application data folder,
 * together with the list of currently plugged USB devices, and tells subscribers about device
 * changes through two delegate fields. The constructor loads the file and disposing writes it
 * back. operation_SharedObject_DevicesChanged matches incoming devices against the saved ones and
 * then raises either the user-configuration delegate or the changed delegate.
 * operation_SharedObject_UserUpdatedData merges user edits into both lists and runs that path
 * again, so DevicesChanged must have run first to set _pluggedDevices.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.App.LOG;

namespace ZalsaTia.App.Share
{
    public class SharedObjects : IDisposable
    {
        public EVENT_SharedObject_DeviceChanged event_SharedObject_DeviceChanged;
        public EVENT_SharedObject_DeviceNeedUserConfiguration event_SharedObject_DeviceNeedUserConfiguration;
        /// <summary>
        /// Its _SavedDevices list is the store that plugged devices are matched against and that
        /// user edits are merged into.
        /// </summary>
        public ConfigData _data { get; set; }
        /// <summary>
        /// Only operation_SharedObject_DevicesChanged assigns this field, so it stays null until
        /// that method has run once.
        /// </summary>
        private USBDeviceList _pluggedDevices { get; set; }
        private bool _isDisposed = false;

        public SharedObjects()
        {
            DeSerialize();
        }

        public void Serialize()
        {
            var serializer = new XmlSerializer(_data.GetType());
            // The append flag is false, so each save replaces the whole file.
            var writer = new StreamWriter(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "config.xml"), false);
            serializer.Serialize(writer, _data);
            writer.Close();
        }

        public void DeSerialize()
        {
            string pathToFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "config.xml");
            // When there is no file, the settings start as a new default ConfigData.
            if (File.Exists(pathToFile))
            {
                TextReader reader = new StreamReader(pathToFile);
                try
                {
                    var serializer = new XmlSerializer(typeof(ConfigData));
                    _data = (ConfigData)serializer.Deserialize(reader);
                    reader.Close();
                }
                catch (Exception e)
                {
                    LOG.LOG.Log("Exception", "reading config Data -> delete old data " + e);
                    // A file that cannot be read or parsed is replaced by defaults and then
                    // deleted, so the next start does not fail on it again.
                    _data = new ConfigData();
                    try
                    {
                        // Closing comes before deleting because the reader still holds the file
                        // open; any failure here is ignored since the defaults are already set.
                        reader.Close();
                        File.Delete(pathToFile);
                    }
                    catch (Exception)
                    {

                    }

                }
            }
            else
            {
                _data = new ConfigData();
            }
        }

        public void operation_SharedObject_DevicesChanged(USBDeviceList devices)
        {
            if (devices == null || devices.Count == 0)
            {
                //einfach anzeigen dass devices weg sind
                _pluggedDevices = devices ?? new USBDeviceList();
                _pluggedDevices.UpdateEqualDevicesWith(_data._SavedDevices);
                if (_pluggedDevices.needUserUpdate())
                {
                    event_SharedObject_DeviceChanged(_pluggedDevices);
                }
            }
            // A first device with an empty chip serial number counts the same as no devices, and
            // the plugged list is replaced by an empty one.
            if (devices == null || devices.Count == 0 || devices[0].ChipSerialNumber.Equals(""))
            {
                _pluggedDevices = new USBDeviceList();
            }
            else
            {
                // The incoming list is kept as the plugged list, and saved settings are applied to
                // its matching devices.
                _pluggedDevices = devices;
                _pluggedDevices.UpdateEqualDevicesWith(_data._SavedDevices);
            }
            // When needUserUpdate reports true, only the configuration delegate fires; otherwise
            // only the changed delegate fires.
            if (_pluggedDevices.needUserUpdate())
            {
                if (event_SharedObject_DeviceNeedUserConfiguration != null)
                    event_SharedObject_DeviceNeedUserConfiguration(_pluggedDevices);
            }
            else
            {
                if (event_SharedObject_DeviceChanged != null)
                    event_SharedObject_DeviceChanged(_pluggedDevices);
            }
        }
        /// <summary>
        /// The order matters: the plugged devices take the user's edits first, so the saved list
        /// then copies those edits, and only then are unknown plugged devices added.
        /// </summary>
        public void operation_SharedObject_UserUpdatedData(USBDeviceList devices)
        {
            //1 update alle devices mit shared config data
            _pluggedDevices.UpdateEqualDevicesWith(devices);
            //2 update shared config data mit device
            _data._SavedDevices.UpdateEqualDevicesWith(_pluggedDevices);
            //3 add all unknowen devices to database
            _data._SavedDevices.AddUnknowenDevices(_pluggedDevices);
            // Running the change path again re-applies the saved data and raises one of the two
            // delegates.
            operation_SharedObject_DevicesChanged(_pluggedDevices);

        }
        #region Dispose Pattern

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    // Saving happens before _SavedDevices is set to null, so the device list is
                    // still written to disk.
                    Serialize();
                    if (event_SharedObject_DeviceNeedUserConfiguration != null)
                        LOG.LOG.Log("ERROR","delegate: " + event_SharedObject_DeviceNeedUserConfiguration + " on dispose of: " + this + "nut null");
                    if (event_SharedObject_DeviceChanged != null)
                        LOG.LOG.Log("ERROR", "delegate: " + event_SharedObject_DeviceChanged + " on dispose of: " + this + "nut null");
                }
                event_SharedObject_DeviceNeedUserConfiguration = null;
                event_SharedObject_DeviceChanged = null;
                _data._SavedDevices = null;
            }
            _isDisposed = true;
        }

        /// <summary>
        /// The finalizer passes false, so no file is written from it.
        /// </summary>
        ~SharedObjects()
        {
            Dispose(false);
        }

        #endregion
    }
}
