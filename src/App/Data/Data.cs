/*
 * Collects the bytes of one device transfer. When the transfer ends, it picks a decoder from the
 * share of printable bytes, writes the decoded measurements to their own XML file and records that
 * file as a DataItem in a list. After each transfer the list is saved to datalist.xml in the local
 * application data folder and read back. The constructor loads the list the same way, so it
 * outlives restarts. Listeners learn of each result through three delegate properties that fire in
 * a fixed order after the item is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;

using ZalsaTia.App.LOG;
using ZalsaTia.App.Devices.USBSerialDevices;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace ZalsaTia.App.Data
{
    /// <summary>
    /// data store and data helperclass
    /// </summary>
    public class Data : IDisposable
    {
        #region publics
        /// <summary>
        /// Filled one byte per call to operation_Data_newDataAvailable and swapped for a new empty
        /// list at the end of each transfer, so it holds only the transfer in progress.
        /// </summary>
        public List<Byte> rawData { get; set; }
        public EVENT_TC_DataReciveEnded event_TC_DataReciveEnded { get; set; }
        public EVENT_Data_dataListChanged event_Data_dataListChanged { get; set; }
        public EVENT_Data_TransmissionCompleted event_Data_TransmissionCompleted { get; set; }

        /// <summary>
        /// DeSerializeDataList assigns a new list object here, so any reference taken earlier stops
        /// tracking later additions.
        /// </summary>
        public List<DataItem> _data_dataList { get; set; }

        public Data()
        {
            rawData = new List<byte>();


            // Must be set before the load below, because DeSerializeDataList takes the
            // serializer's type from this list.
            _data_dataList = new List<DataItem>();
            DeSerializeDataList();
        }
        #endregion

        #region public methodes
        public void operation_Data_newDataAvailable(Byte data)
        {
            rawData.Add(data);
        }
        /// <summary>
        /// Steps run in a fixed order: classify the buffer, decode it, reset the buffer, write the
        /// measurement file, add the item, notify listeners, then save and reload the list.
        /// </summary>
        public void operation_Data_TransmissionEnded(bool succes, USBDeviceInfo device)
        {
            AnalyzeData();

            List<MeasureItem> dataDecoded=null;
            // Example: 80 printable bytes out of 100 give 0.8, so the T3 decoder runs, while 50
            // out of 100 give 0.5 and select T1. An empty buffer gives 0/0, which is NaN; NaN <
            // 0.7 is false, so T3 is chosen then too.
            if (statisticPercentageViewable < 0.7)
            {
                dataDecoded = DataT1Decode.Decode(rawData,device);
            }
            else
            {
                dataDecoded = DataT3Decode.Decode(rawData, device);
            }


            //cleanup
            // A fresh buffer is set before the events fire, so bytes arriving from then on start
            // the next transfer.
            rawData = new List<byte>();

            //serialize data
            DataItem dataItem = SerializeData(dataDecoded,device);
            // When decoding gave null, SerializeData returns null, and that null entry is still
            // added and passed to the listeners.
            _data_dataList.Add(dataItem);

            //fire events
            if (event_TC_DataReciveEnded != null)
            {
                event_TC_DataReciveEnded(dataDecoded);
            }

            if (event_Data_dataListChanged != null)
            {
                event_Data_dataListChanged(_data_dataList);
            }

            if (event_Data_TransmissionCompleted != null)
            {
                event_Data_TransmissionCompleted(dataItem, device);
            }

            //save state
            // Reloading replaces _data_dataList with a new list object, so the list passed to
            // dataListChanged listeners is no longer the current one. A list that could not be
            // saved is kept, not replaced by the older file.
            if (SerializeDataList())
                DeSerializeDataList();

        }



        /// <summary>
        /// Returns false when the list file could not be written.
        /// </summary>
        public bool SerializeDataList()
        {
            // Each save overwrites the file with the whole list. Any write or serialization error
            // is logged and reported as false instead of thrown.
            XmlSerializer serializer = new XmlSerializer(_data_dataList.GetType());
            try
            {
                using (TextWriter textWriter = new StreamWriter(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "datalist.xml"), false))
                    serializer.Serialize(textWriter, _data_dataList);
            }
            catch (Exception ce)
            {
                LOG.LOG.Log("Exception", "serialize datalist" + ce);
                return false;
            }
            return true;
        }
        public void DeSerializeDataList()
        {
            String fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "datalist.xml");
            XmlSerializer serializer = new XmlSerializer(_data_dataList.GetType());
            // Without a saved file the list starts empty; with one, the file's content replaces
            // the current list.
            if (File.Exists(fileName))
            {
                TextReader textReader = null;
                try
                {
                    textReader = new StreamReader(fileName);
                    _data_dataList = (List<DataItem>)serializer.Deserialize(CreateSafeReader(textReader));
                    textReader.Close();
                }
                catch (Exception e)
                {
                    // An unreadable file is closed, logged and deleted, and the list restarts
                    // empty, so the next start does not meet the same file; a failed delete is
                    // only logged.
                    if (textReader != null)
                        textReader.Close();
                    LOG.LOG.Log("Exception", "deserialize datalist"+e);
                    _data_dataList = new List<DataItem>();
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch (Exception fe)
                    {
                        LOG.LOG.Log("Exception", "cold not delete old config!" + fe);
                    }
                }
            }
            else
            {
                _data_dataList = new List<DataItem>();
            }
        }
        /// <summary>
        /// Returns null for null input. Otherwise the measurements go to a new file in local
        /// application data, named by 20 random digits or capital letters plus .xml, and the item
        /// is stamped with local time. Errors while writing are not caught here and reach
        /// operation_Data_TransmissionEnded.
        /// </summary>
        private DataItem SerializeData(List<MeasureItem> data, USBDeviceInfo device)
        {
            if (data == null)
                return null;
            DataItem dataItem = new DataItem();
            dataItem.Device = device;
            dataItem.FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), randomString(20) + ".xml");
            dataItem.Datetime = DateTime.Now;
            XmlSerializer serializer = new XmlSerializer(data.GetType());
            using (TextWriter textWriter = new StreamWriter(dataItem.FileName, false))
                serializer.Serialize(textWriter, data);

            return dataItem;
        }
        public List<MeasureItem> DeSerializeMeasurement(DataItem item)
        {
            return DeSerializeMeasurementStatic(item);
        }
        /// <summary>
        /// Any failure, such as a missing or malformed file, is logged and yields an empty list
        /// rather than an exception.
        /// </summary>
        public static List<MeasureItem> DeSerializeMeasurementStatic(DataItem item)
        {
            List<MeasureItem> list = new List<MeasureItem>();
            try
            {
                XmlSerializer serializer = new XmlSerializer(list.GetType());
                using (TextReader textReader = new StreamReader(item.FileName))
                    list = (List<MeasureItem>)serializer.Deserialize(CreateSafeReader(textReader));
            }
            catch (Exception e)
            {
                LOG.LOG.Log("Exception", "read file" + e);


            }
            return list;
        }
        #endregion
        #region privates
        private int statisticCountViewable = 0;
        private double statisticPercentageViewable = 0;
        private int statisticCountUnViewable = 0;
        /// <summary>
        /// Counts printable and other bytes over the whole buffer. The ratio of printable bytes to
        /// all bytes is what operation_Data_TransmissionEnded compares with 0.7.
        /// </summary>
        private void AnalyzeData()
        {
            statisticCountViewable = 0;
            statisticCountUnViewable = 0;
            foreach (Byte data in rawData)
            {
                if (isViableAscii(data))
                    statisticCountViewable++;
                else
                    statisticCountUnViewable++;
            }
            statisticPercentageViewable = (double)statisticCountViewable / (statisticCountViewable + statisticCountUnViewable);
        }
        private bool isViableAscii(Byte data)
        {
            // Only bytes 32 through 125 count as printable; 126, control bytes below 32 and bytes
            // from 127 up do not.
            if (data >= 32 && data < 126)
            {
                return true;
            }
            else
                return false;
        }
        private string randomString(int length)
        {
            StringBuilder rString = new StringBuilder();

            string allowedChars = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            Random random = new Random();
            for (int i = 0; i < length; i++)
                rString.Append(allowedChars[random.Next(allowedChars.Length)]);
            return rString.ToString();
        }
        /// <summary>
        /// Readers built here reject any document with a DTD and resolve no external resources.
        /// Both the list load and the measurement load go through this method, and a rejected file
        /// falls into their catch paths.
        /// </summary>
        private static XmlReader CreateSafeReader(TextReader textReader)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return XmlReader.Create(textReader, settings);
        }


        #endregion


        #region dispose
        private Boolean _isDisposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clears the dataListChanged and DataReciveEnded delegates, whether reached from Dispose
        /// or from the finalizer. The disposing branch releases nothing further, and _isDisposed
        /// makes repeat calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {

                }
                event_Data_dataListChanged = null;
                event_TC_DataReciveEnded = null;
                _isDisposed = true;
            }
            
        }

        ~Data()
        {
            Dispose(false);
        }
        #endregion dispose



    }
}
