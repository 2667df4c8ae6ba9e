using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Xunit;
using ZalsaTia.App.Data;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.App.Server;
using ZalsaTia.App.Share;
using ZalsaTia.Properties;

namespace ZalsaTia.Tests
{
    /// <summary>
    /// The online jobs against the vendor server stand-in, started here on a free loopback port
    /// that the settings point the program at.
    /// </summary>
    public class ServerTests : IDisposable
    {
        private string _serverFolder;
        private int _port;
        private VendorServer.VendorServer _server;

        public ServerTests()
        {
            TestEnv.NewDataFolder();
            _serverFolder = Path.Combine(Path.GetTempPath(), "zalsatia-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_serverFolder);
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            _port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Settings.Default["ServerHost"] = "127.0.0.1";
            Settings.Default["ServerPort"] = _port;
            Settings.Default["PingHost"] = "127.0.0.1";
        }

        public void Dispose()
        {
            if (_server != null)
                _server.Dispose();
            Settings.Default.Reload();
        }

        [Fact]
        public void KeyExchangeAtStartSendsUnsentCountsDecryptedAndMarksThemSent()
        {
            startServer();
            Data data = new Data();
            transfer(data, Encoding.ASCII.GetBytes("Date,Batch,Sample,Concentration\r\n" +
                "13.03.24 10:00:00,1,1,4.5\r\n13.03.24 11:00:00,1,2,4.6\r\n14.03.24 09:00:00,2,1,4.7\r\n"));

            // Wired as AppController does for an online start.
            EncryptionController enc = new EncryptionController();
            UserInformations info = new UserInformations(new ConfigData(), data, enc);
            enc.event_ENC_encryptingReady += info.startTransferData;
            ManualResetEvent sent = new ManualResetEvent(false);
            info.event_userinfo_datalist_changed += list => sent.Set();
            enc.keyExchange();
            Assert.True(sent.WaitOne(30000));

            UserInformations received = receivedUserInformations().Single();
            Assert.Equal(new[] { "2024-03-13 SAMPLE 2", "2024-03-14 SAMPLE 1" }, tallies(received));
            DataItem item = new Data()._data_dataList.Single();
            Assert.True(item.Sended);
            Assert.Equal(3, item.MeasureCount);
        }

        /// <summary>
        /// The T1 date is read back as written under any culture, and the per-day tallies stay
        /// right when days alternate.
        /// </summary>
        [Fact]
        public void TransferUploadCountsT1DaysAsWrittenWhenDaysAlternate()
        {
            startServer();
            Data data = new Data();
            UserInformations info = new UserInformations(new ConfigData(), data, exchangeKeys());
            data.event_Data_TransmissionCompleted += info.operation_Data_TransmissionCompleted;

            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                transfer(data, t1Record(0x13).Concat(t1Record(0x14)).Concat(t1Record(0x13)).Concat(t1Record(0x14)).Concat(t1Record(0x14)).ToArray());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            UserInformations received = receivedUserInformations().Single();
            Assert.Equal(new[] { "2024-03-13 SAMPLE 2", "2024-03-14 SAMPLE 3" }, tallies(received));
            DataItem item = new Data()._data_dataList.Single();
            Assert.True(item.Sended);
            Assert.Equal(5, item.MeasureCount);
        }

        [Fact]
        public void TamperedUploadIsRefusedAndNotSaved()
        {
            startServer();
            EncryptionController enc = exchangeKeys();
            char[] body = enc.encryptAES("<UserInformations />").ToCharArray();
            body[24] = body[24] == 'A' ? 'B' : 'A';

            Assert.Equal(string.Empty, ServerController.sendPostData(new string(body), "api/userdata/v1/postUserInformation"));
            Assert.Empty(receivedUserInformations());
        }

        #region helpers
        private void startServer()
        {
            _server = new VendorServer.VendorServer(_port, _serverFolder);
            _server.Start();
        }

        private EncryptionController exchangeKeys()
        {
            EncryptionController enc = new EncryptionController();
            ManualResetEvent ready = new ManualResetEvent(false);
            enc.event_ENC_encryptingReady += () => ready.Set();
            enc.keyExchange();
            Assert.True(ready.WaitOne(30000));
            return enc;
        }

        /// <summary>
        /// One transfer as the TransmissionController hands it to Data.
        /// </summary>
        private static void transfer(Data data, byte[] bytes)
        {
            foreach (byte b in bytes)
                data.operation_Data_newDataAvaiable(b);
            data.operation_Data_TransmissionEnded(true, new USBDeviceInfo("dev", "COM1", "FT1", true));
        }

        /// <summary>
        /// An 81-byte T1 record of the given BCD day in March 2024, 10:00:00.
        /// </summary>
        private static byte[] t1Record(byte day)
        {
            byte[] record = new byte[81];
            record[7] = day;
            record[8] = 0x03;
            record[9] = 0x24;
            record[10] = 0x10;
            return record;
        }

        private List<UserInformations> receivedUserInformations()
        {
            string folder = Path.Combine(_serverFolder, "received");
            if (!Directory.Exists(folder))
                return new List<UserInformations>();
            XmlSerializer serializer = new XmlSerializer(typeof(UserInformations));
            return Directory.GetFiles(folder).Select(f => (UserInformations)serializer.Deserialize(new StringReader(File.ReadAllText(f)))).ToList();
        }

        private static string[] tallies(UserInformations info)
        {
            return info.itemsList.Select(m => m.time.ToString("yyyy-MM-dd") + " " + m.method + " " + m.count).ToArray();
        }
        #endregion
    }
}
