using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ZalsaTia.App.Data;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.App.Server;
using ZalsaTia.App.Views.GIS;

namespace ZalsaTia.App.GIS
{
    /// <summary>
    /// Sends the transfer started from the GIS button to the vendor server.
    /// </summary>
    class GISHelper
    {
        public EVENT_NeedLastFile event_needLastFile;

        private ServerController _ServerController { get; set; }
        private bool _gisClicked = false;

        public GISHelper(ServerController serverController)
        {
            _ServerController = serverController;
        }

        /// <summary>
        /// Marks that the next transfer was started from the GIS button.
        /// </summary>
        public void setGISClicked()
        {
            _gisClicked = true;
        }

        public void operation_GIS_TransmissionEnded(bool succes, USBDeviceInfo device)
        {
            if (!_gisClicked)
                return;
            _gisClicked = false;
            if (!succes || event_needLastFile == null)
                return;

            DataItem item = event_needLastFile();
            if (item == null)
                return;
            GISData data = new GISData() { Device = item.Device, Measurements = Data.Data.DeSerializeMeasurementStatic(item) };
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(GISData)).Serialize(writer, data);
            ServerController.sendPostData(writer.ToString(), "api/userdata/v1/postGISData");
        }
    }

    /// <summary>
    /// What GISHelper posts: the device and the measurements of one transfer.
    /// </summary>
    public class GISData
    {
        public USBDeviceInfo Device { get; set; }
        public List<MeasureItem> Measurements { get; set; }
    }
}
