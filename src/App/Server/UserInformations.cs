/*
 * Collects stored measurement records and groups each record's items into per-day, per-method
 * tallies. It posts them as XML to the server, along with the user's config and the device.
 * UpdateData, which startTransferData runs on its own thread, walks every unsent DataItem, while
 * operation_Data_TransmissionCompleted handles a single item. Both go through ParseMeasureItems,
 * which, when online, rebuilds Device and itemsList and then serializes the whole object. An item
 * is marked Sended only when the post returns an answer, and listeners learn of changes through
 * event_userinfo_datalist_changed.
 */
using ZalsaTia.App.Data;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.App.LOG;
using ZalsaTia.App.Share;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace ZalsaTia.App.Server
{
    public class UserInformations
    {
        /// <summary>
        /// Kept out of the XML so that serializing this object for the post does not try to write
        /// the delegate.
        /// </summary>
        [XmlIgnore]
        public EVENT_USERINFO_DATALIST_CHANGED event_userinfo_datalist_changed;

        /// <summary>
        /// Store of records and their serialized measurements; it is private, so XmlSerializer
        /// leaves it out of the posted body.
        /// </summary>
        Data.Data _data;
        /// <summary>
        /// Optional; when null, ParseMeasureItems posts plain XML instead of AES-encrypted text.
        /// </summary>
        EncryptionController _encrypter;
        /// <summary>
        /// Rebuilt on each ParseMeasureItems call and serialized with the post, so it holds only
        /// the tallies of the record parsed last.
        /// </summary>
        public List<Measurements> itemsList { get; set; }
        public USBDeviceInfo Device { get; set; }

        /// <summary>
        /// One tally: how many items of one method fell on one calendar day. The time of day is
        /// dropped on construction, so all items of a day share one entry.
        /// </summary>
        public class Measurements
        {
            public DateTime time;
            public int count;
            public string method;

              /// <summary>
              /// XmlSerializer builds instances through a public parameterless constructor.
              /// </summary>
              public Measurements() { }
            public Measurements(DateTime time, string method)
            {
                this.time = time.Date;
                this.count = 1;
                this.method = method;
            }

            public void increase()
            {
                this.count++;
            }
            /// <summary>
            /// Matches on calendar date and exact, case-sensitive method text; the method argument
            /// must not be null because Equals is called on it.
            /// </summary>
            public bool equals(DateTime time, string method)
            {
                if (time.Date== this.time.Date && method.Equals(this.method))
                    return true;
                return false;
            }

            /// <summary>
            /// Formats with the current culture's default pattern, so the text also carries a
            /// midnight time.
            /// </summary>
            public string getTime()
            {
                return this.time.Date.ToString();
            }
        }
        public ConfigData userData { get; set; }

        
        /// <summary>
        /// Parameterless for XmlSerializer; it leaves _data null, so only the other constructors
        /// suit UpdateData.
        /// </summary>
        public UserInformations()
        {

        }
        
       

        public void startTransferData()
        {
            // UpdateData runs off the caller's thread, so the change event is raised on this new
            // thread, not the caller's.
            Thread productThread = new Thread(UpdateData) { Name = "User Update", Priority = ThreadPriority.AboveNormal };
            productThread.Start();
        }

        public UserInformations(ConfigData config, Data.Data data)
        {
            this.userData = config;
            this._data = data;
        }

        /// <summary>
        /// With an encrypter, every post body is AES-encrypted before sending.
        /// </summary>
        public UserInformations(ConfigData config, Data.Data data, EncryptionController enc)
        {
            this._encrypter = enc;
            this.userData = config;
            this._data = data;
        }
        
        private void UpdateData()
        {
            if (_data._data_dataList.Count == 0)
                return;
            List<MeasureItem> measureItems = null;
            int numMeasureItems=-1;
            
            foreach (DataItem d in _data._data_dataList)
            {
                if (d.Sended)
                    continue;
                numMeasureItems = -1;
                measureItems = _data.DeSerializeMeasurement(d);

                // Stores the raw item count, including items that ParseMeasureItems skips for a
                // missing date or batch.
                d.MeasureCount = measureItems.Count;
                
                // A false result (offline, failed post or exception) leaves the item unsent, so
                // the next pass picks it up again.
                if (ParseMeasureItems(measureItems, d.Device,out numMeasureItems))
                {
                    d.Sended = true;
                }

                
            }
            // Raised once after the whole pass, even if no flag changed; the list is then saved so
            // the Sended flags persist.
            if (event_userinfo_datalist_changed != null)
                event_userinfo_datalist_changed(_data._data_dataList);
            //Write Data to xml for saving the States of the datas
            _data.SerializeDataList();
        }

        


        /// <summary>
        /// Returns true only when the post got a non-null answer. measureCount counts items that
        /// have both a datetime and a batch, and it stays 0 when offline.
        /// </summary>
        private bool ParseMeasureItems(List<MeasureItem> dataList, USBDeviceInfo device, out int measureCount)
        {
            measureCount = 0;
            if (!ServerController.IsConnectedToInternet())
                return false;
            Device = device;
            MeasureItem previousItem = null;
            DateTime previousTime = new DateTime();
            itemsList = new List<Measurements>();
            Measurements m = null;
            string method=string.Empty;
            bool found = false;
            foreach (MeasureItem item in dataList)
            {
                // Items without a timestamp or batch are neither counted nor tallied.
                if (item.datetime.Equals("") || item.batch.Equals("")) continue;
                measureCount++;
                // An empty matrix is tallied under the method SAMPLE.
                method = item.matrix.Equals("")?"SAMPLE" : item.matrix;

                DateTime time;
                // T1 items carry the text DataT1Decode writes; other text (T3) goes to DateTime.Parse.
                if (!DateTime.TryParseExact(item.datetime, "dd.MM.yy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                    time = DateTime.Parse(item.datetime);
                if (previousItem == null)
                {
                    previousItem = item;
                    previousTime = time;
                    m = new Measurements(previousTime,method);
                    found = false;
                }
                else if (previousItem.matrix == item.matrix && previousTime.Date == time.Date)
                {
                    // Consecutive items with the same raw matrix and date grow the current tally.
                    m.increase();
                }
                else
                {
                    // The running tally is added before a match is looked up, unless it was
                    // reused from the list and so is in it already.
                    if (!found) itemsList.Add(m);
                    previousItem = item;
                    previousTime = time;
                    bool foundInList = false;
                    // Example: items A/day1, A/day1, B/day1, A/day1. On B, the tally A=2 is added
                    // and a new B=1 starts. On the last A, B is added, the A tally is found in the
                    // list and raised to 3, so the result is A=3, B=1.
                    foreach (Measurements mr in itemsList)
                    {
                        if (mr.equals(time, method))
                        {
                            m = mr;
                            m.increase();
                            found = true;
                            foundInList = true;
                            break;
                        }
                    }
                    if (!foundInList)
                    {
                        m = new Measurements(time, method);
                        found = false;
                    }
                }
            }

            // Adds the final tally unless it is already a list entry.
            if (!found)
            {
                itemsList.Add(m);
            }

            XmlSerializer xsSubmit;
            StringWriter sww;
            XmlWriter writer;

            try
            {
                // Serializes this whole object, so userData, Device and itemsList all go into the
                // body.
                xsSubmit = new XmlSerializer(typeof(UserInformations));
                sww = new StringWriter();
                writer = XmlWriter.Create(sww);
                xsSubmit.Serialize(writer, this);
                string answer;
                if (_encrypter == null)
                {
                    answer = ServerController.sendPostData(sww.ToString(), "api/userdata/v1/postUserInformation");
                }
                else
                {
                    answer = ServerController.sendPostData(_encrypter.encryptAES(sww.ToString()), "api/userdata/v1/postUserInformation");
                }
                
                // Echoes the unencrypted XML to the console after sending.
                Console.WriteLine(sww.ToString());
                writer.Close();
                sww.Close();
                writer = null;
                sww = null;
                // A post that failed leaves the items unsent.
                if (answer == null)
                    return false;
            }
            catch(Exception ex)
            {
                // Any failure in serializing, encrypting or posting is logged and reported as
                // unsent.
                LOG.LOG.Log(ex.Message);
                return false;
            }
            return true;
        }
       

        /// <summary>
        /// Handles one newly received record. Unlike UpdateData, it stores the counted item number
        /// (0 when offline) rather than the raw item count, and it does not call SerializeDataList.
        /// </summary>
        public void operation_Data_TransmissionCompleted(DataItem data, USBDeviceInfo device)
        {
            int measureCount = -1;
            if (ParseMeasureItems(_data.DeSerializeMeasurement(data), device, out measureCount))
            {
                data.Sended = true;
            }
            data.MeasureCount = measureCount;

            if (event_userinfo_datalist_changed != null)
                event_userinfo_datalist_changed(_data._data_dataList);
        }
    }
      
}
