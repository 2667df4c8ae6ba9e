/*
 * Drives the whole program from its main window against a VendorServer on a loopback port,
 * covering offline start, the update check and download, the key exchange with encrypted uploads,
 * refusal of an altered ciphertext, failures with nothing listening, and the GIS post. The
 * constructor finds a free port and writes host and port into Settings.Default, where the program
 * reads them, while Dispose stops the server and reloads the settings. Results are seen through
 * the server folder: writeNewest puts newest.xml and the download list there, startServer serves
 * it, and received() reads uploads back from its received subfolder. Fields and handlers are named
 * as strings, so the compiler does not catch a rename in the app.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;
using ZalsaTia.App;
using ZalsaTia.App.Data;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.App.GIS;
using ZalsaTia.App.Server;
using ZalsaTia.App.Share;
using ZalsaTia.App.Update;
using ZalsaTia.Properties;
using ZalsaTia.View;

namespace ZalsaTia.Tests
{
    /// <summary>
    /// What the program does online, from its start, against the vendor server stand-in, which
    /// runs in the test on a free loopback port that the settings point the program at.
    /// </summary>
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// Chip serial that names the device's file in _devices and ends the instance names built
        /// below.
        /// </summary>
        private const string Chip = "FT12AB34";
        /// <summary>
        /// Field initializers run before the constructor body, so the loopback port 1 that
        /// NewDataFolder writes is replaced by _port in the constructor.
        /// </summary>
        private readonly string _data = TestEnv.NewDataFolder();
        private readonly string _devices = AppHarness.NewDeviceFolder();
        /// <summary>
        /// Root of the server's files: newest.xml, the files offered under /downloads/, and the
        /// received subfolder holding what was posted.
        /// </summary>
        private readonly string _serverFolder;
        private readonly int _port;
        /// <summary>
        /// Stays null in tests that never call startServer, so nothing listens on _port there;
        /// FailedKeyExchange depends on that.
        /// </summary>
        private VendorServer.VendorServer _server;

        public ServerTests()
        {
            _serverFolder = Path.Combine(_data, "server");
            Directory.CreateDirectory(_serverFolder);
            // Binding port 0 lets the system pick a free port; stopping the listener releases it
            // so VendorServer can bind the same number later.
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
            // Only a started server is disposed.
            if (_server != null)
                _server.Dispose();
            // Reload drops the in-memory host and port changes, so the next test does not start
            // from this test's values.
            Settings.Default.Reload();
            // Environment variables are process-wide and the tests share one process, so this one
            // is cleared for the next test.
            Environment.SetEnvironmentVariable("FTDI_DEVICES", null);
        }

        [Fact]
        public void OfflineStartShowsNoInternetAndCreatesNoUploadParts()
        {
            AppHarness.SeedConfig(_data);
            formMainWindow window = AppHarness.Open();
            try
            {
                AppController app = AppHarness.Get<AppController>(window, "_appController");
                Assert.Null(AppHarness.Get<EncryptionController>(app, "_EncryptionController"));
                Assert.Null(AppHarness.Get<UserInformations>(app, "_UserInfo"));
                AppHarness.Click(window, "buttonUpdate_Click");
                Assert.True(AppHarness.Get<Label>(window, "lab_noInternet").Visible);
                Assert.False(AppHarness.Get<Button>(window, "buttonUpdateUpdate").Enabled);
            }
            finally
            {
                AppHarness.Close(window);
            }
        }

        [Fact]
        public void UpdateCheckAtStartRaisesUpdateStateOnlyForAHigherServerVersion()
        {
            AppHarness.SeedConfig(_data);
            // One server serves both rounds; only newest.xml changes between them.
            startServer();
            // the version AppController reads from the entry assembly
            Version own = AssemblyName.GetAssemblyName(Assembly.GetEntryAssembly().Location).Version;
            // Round 0 offers the own version, round 1 one major higher; with own 2.5.x.7 the
            // server reports 2.5.7, then 3.5.7.
            foreach (int step in new[] { 0, 1 })
            {
                VersionNumber server = new VersionNumber((uint)(own.Major + step), (uint)own.Minor, (uint)own.Revision);
                writeNewest(server);
                formMainWindow window = AppHarness.Open();
                try
                {
                    AppController app = AppHarness.Get<AppController>(window, "_appController");
                    // Waiting for the fetch thread, then DoEvents, lets queued window work run
                    // before the labels and flags are read.
                    AppHarness.Get<Thread>(AppHarness.Get<UpdateController>(app, "_UpdateController"), "_fetchThread").Join(10000);
                    Application.DoEvents();

                    Assert.Equal(server.ToString(), AppHarness.Get<Label>(window, "labelUpdateViewServer").Text);
                    // An equal version counts as newest and leaves the update panel disabled; only
                    // the higher one enables it.
                    Assert.Equal(step == 0, AppHarness.Get<bool>(window, "isNewestVersion"));
                    Assert.Equal(step == 1, AppHarness.Get<Panel>(window, "panelUpdate").Enabled);
                }
                finally
                {
                    AppHarness.Close(window);
                }
            }
        }

        /// <summary>
        /// The update button fetches every file into the current folder; an app file whose MD5
        /// differs is not started, so the program stays.
        /// </summary>
        [Fact]
        public void UpdateDownloadFetchesTheFilesAndStartsNothingWhenTheHashDiffers()
        {
            AppHarness.SeedConfig(_data);
            // Files in the server folder are served under /downloads/, matching the URLs
            // writeNewest lists.
            File.WriteAllText(Path.Combine(_serverFolder, "notes.txt"), "new notes");
            File.WriteAllText(Path.Combine(_serverFolder, "ZalsaTia.exe"), "new app");
            Version own = AssemblyName.GetAssemblyName(Assembly.GetEntryAssembly().Location).Version;
            // One major higher, so the update is offered and the download button acts.
            writeNewest(new VersionNumber((uint)own.Major + 1, 0, 0), "notes.txt", "ZalsaTia.exe");
            startServer();
            string target = Path.Combine(_data, "update");
            Directory.CreateDirectory(target);
            // Downloads land in the current directory, so it is moved to a scratch folder and
            // restored in finally before the window closes.
            string current = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(target);
            formMainWindow window = AppHarness.Open();
            try
            {
                UpdateController update = AppHarness.Get<UpdateController>(AppHarness.Get<AppController>(window, "_appController"), "_UpdateController");
                // The start-up fetch must finish first, or the clicks would see no server version.
                AppHarness.Get<Thread>(update, "_fetchThread").Join(10000);
                // The first click opens the update page, the second starts the download.
                AppHarness.Click(window, "buttonUpdate_Click");
                AppHarness.Click(window, "buttonUpdateUpdate_Click");
                // fileLocation turns non-null once the download has finished.
                Assert.True(AppHarness.Pump(() => update.fileLocation != null, 30), "download did not finish");

                Assert.Equal("new notes", File.ReadAllText(Path.Combine(target, "notes.txt")));
                Assert.Equal("new app", File.ReadAllText(Path.Combine(target, "ZalsaTia.exe")));
                // The download view is gone and the window is still open, so the fetched app was
                // not started.
                Assert.Null(AppHarness.Get<object>(update, "_downloadView"));

                // a file that fails ends the update: the files after it are not fetched
                writeNewest(new VersionNumber((uint)own.Major + 1, 0, 0), "missing.txt", "notes.txt");
                File.Delete(Path.Combine(target, "notes.txt"));
                // pull refetches newest.xml so the new list is used; the join waits for that
                // fetch.
                update.pull();
                AppHarness.Get<Thread>(update, "_fetchThread").Join(10000);
                AppHarness.Click(window, "buttonUpdateUpdate_Click");
                Assert.True(AppHarness.Pump(() => AppHarness.Get<object>(update, "_downloadView") == null, 30), "download did not end");
                Assert.False(File.Exists(Path.Combine(target, "notes.txt")));
            }
            finally
            {
                Directory.SetCurrentDirectory(current);
                AppHarness.Close(window);
            }
        }

        /// <summary>
        /// An earlier unsent transfer goes out after the key exchange at start, a new transfer right
        /// after it; the T1 dates are read as written under any culture and the per-day counts
        /// stay right when days alternate.
        /// </summary>
        [Fact]
        public void KeyExchangeAtStartAndEachTransferSendDecryptedDailyCounts()
        {
            // A saved device with this instance name lets the program recognise the device at
            // start.
            USBDeviceInfo device = new USBDeviceInfo("67330049\\" + Chip, "USB", Chip, true)
            { DeviceName = "Bench 2", Operator = "Ruth", DeviceSerialNumber = "IR123456789", MeasureType = ICheckMeasureType.IRON };
            AppHarness.SeedConfig(_data, device);
            // The earlier transfer is stored by Data in the data folder before the window opens,
            // unsent: two rows on 13.03 and one on 14.03, giving tallies 2 and 1 and a
            // MeasureCount of 3.
            Data earlier = new Data();
            foreach (byte b in Encoding.ASCII.GetBytes("Date,Batch,Sample,Concentration\r\n" +
                "13.03.24 10:00:00,1,1,4.5\r\n13.03.24 11:00:00,1,2,4.6\r\n14.03.24 09:00:00,2,1,4.7\r\n"))
                earlier.operation_Data_newDataAvailable(b);
            earlier.operation_Data_TransmissionEnded(true, device);
            List<byte> records = new List<byte>();
            // Days alternate 13, 14, 13, 14, 14, so a count that restarts on each day change would
            // be wrong; the right tallies are 2 for the 13th and 3 for the 14th.
            foreach (byte day in new byte[] { 0x13, 0x14, 0x13, 0x14, 0x14 })
                records.AddRange(DecodeTests.T1Record(day, 0x03, 0x24, 0x10, 0, 0, 300, 4.5f));
            // The device sends these bytes when a transfer starts.
            File.WriteAllBytes(Path.Combine(_devices, Chip), records.ToArray());
            startServer();

            CultureInfo culture = CultureInfo.DefaultThreadCurrentCulture;
            // en-US puts the month before the day, so dates parsed by culture would shift; the
            // default is restored in finally.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US");
            formMainWindow window = AppHarness.Open();
            try
            {
                AppController app = AppHarness.Get<AppController>(window, "_appController");
                // The earlier item turns Sended only after the key exchange at start has made
                // encryption ready.
                Assert.True(AppHarness.Pump(() => app.getDataItemList().Single().Sended, 30), "earlier transfer not sent");
                Assert.Equal(new[] { "2024-03-13 SAMPLE 2", "2024-03-14 SAMPLE 1" }, tallies(received().Single()));
                Assert.Equal(3, app.getDataItemList().Single().MeasureCount);

                Panel holder = AppHarness.Get<Panel>(window, "panelDataHolder");
                Assert.True(AppHarness.Pump(() => AppHarness.Get<Panel>(window, "panel_iCheckInfo_Connected").Parent == holder, 20), "device panel not shown");
                AppHarness.Click(window, "buttonReaderStartTransfer_Click");
                Assert.True(AppHarness.Pump(() => app.getDataItemList().Count == 2 && app.getDataItemList()[1].Sended, 30), "transfer not sent");
                DataItem item = app.getDataItemList()[1];
                Assert.Equal(5, item.MeasureCount);
                // received() orders by file name, so index 1 is the second upload as long as names
                // sort in arrival order.
                Assert.Equal(new[] { "2024-03-13 SAMPLE 2", "2024-03-14 SAMPLE 3" }, tallies(received()[1]));
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = culture;
                AppHarness.Close(window);
            }
        }

        [Fact]
        public void TamperedUploadIsRefusedAndNotSaved()
        {
            // The exchange runs against the live server; the ready event is the only signal, so
            // the test waits on it for up to 30 seconds.
            startServer();
            EncryptionController enc = new EncryptionController();
            ManualResetEvent ready = new ManualResetEvent(false);
            enc.event_ENC_encryptingReady += () => ready.Set();
            enc.keyExchange();
            Assert.True(ready.WaitOne(30000));
            char[] body = enc.encryptAES("<UserInformations />").ToCharArray();
            // past the IV: a ciphertext byte changes
            body[24] = body[24] == 'A' ? 'B' : 'A';

            // A null answer means the server refused the body, and no file was saved.
            Assert.Null(ServerController.sendPostData(new string(body), "api/userdata/v1/postUserInformation"));
            Assert.Empty(received());
        }

        /// <summary>
        /// With no server on the port the key exchange raises no ready, and a failed upload leaves
        /// its transfer unsent.
        /// </summary>
        [Fact]
        public void FailedKeyExchangeIsNotReadyAndAFailedUploadStaysUnsent()
        {
            EncryptionController enc = new EncryptionController();
            bool ready = false;
            enc.event_ENC_encryptingReady += () => ready = true;
            enc.keyExchange();
            // Joining the RSA thread ensures the exchange has ended before ready is checked;
            // without it the assert could pass while the exchange was still running.
            AppHarness.Get<Thread>(AppHarness.Get<object>(enc, "_rsaController"), "_t").Join(30000);
            Assert.False(ready);

            USBDeviceInfo device = new USBDeviceInfo("1\\" + Chip, "USB", Chip, true) { DeviceSerialNumber = "IR123456789" };
            Data data = new Data();
            foreach (byte b in Encoding.ASCII.GetBytes("Date,Batch,Sample,Iron\r\n13.03.24 10:00:00,1,1,4.5\r\n"))
                data.operation_Data_newDataAvailable(b);
            data.operation_Data_TransmissionEnded(true, device);
            // The UserInformations gets the never-ready controller, so the upload fails; the item
            // stays unsent but keeps its one measurement.
            new UserInformations(new ConfigData(), data, enc).operation_Data_TransmissionCompleted(data._data_dataList.Single(), device);
            Assert.False(data._data_dataList.Single().Sended);
            Assert.Equal(1, data._data_dataList.Single().MeasureCount);
        }

        /// <summary>
        /// The GIS post goes out only for a transfer started from the GIS button, once.
        /// </summary>
        [Fact]
        public void GisPostsTheLastTransferOnlyAfterAGisClick()
        {
            startServer();
            USBDeviceInfo device = new USBDeviceInfo("1\\" + Chip, "USB", Chip, true) { DeviceSerialNumber = "IR123456789", MeasureType = ICheckMeasureType.IRON };
            Data data = new Data();
            foreach (byte b in Encoding.ASCII.GetBytes("Date,Batch,Sample,Iron\r\n13.03.24 10:00:00,1,1,4.5\r\n"))
                data.operation_Data_newDataAvailable(b);
            data.operation_Data_TransmissionEnded(true, device);
            GISHelper gis = new GISHelper(new ServerController());
            // The GIS helper asks for the newest transfer through this event.
            gis.event_needLastFile += () => data._data_dataList.Last();
            string folder = Path.Combine(_serverFolder, "received");

            // Without a GIS click nothing is posted, so the received folder is not even created.
            gis.operation_GIS_TransmissionEnded(true, device);
            Assert.False(Directory.Exists(folder));

            gis.setGISClicked();
            // Two ends after one click give exactly one file: the click is used up by the first
            // post.
            gis.operation_GIS_TransmissionEnded(true, device);
            gis.operation_GIS_TransmissionEnded(true, device);
            string posted = File.ReadAllText(Assert.Single(Directory.GetFiles(folder)));
            Assert.Contains("IR123456789", posted);
            Assert.Contains("<concentration>4.5</concentration>", posted);
        }

        #region helpers
        /// <summary>
        /// Serves _serverFolder on _port; files written before or after the start are both used by
        /// the tests.
        /// </summary>
        private void startServer()
        {
            _server = new VendorServer.VendorServer(_port, _serverFolder);
            _server.Start();
        }

        /// <summary>
        /// newest.xml naming the app file ZalsaTia.exe with an MD5 that no file has.
        /// </summary>
        private void writeNewest(VersionNumber version, params string[] files)
        {
            // Each download URL points at this server's /downloads/ path with the bare file name,
            // in the given order.
            ZalsaTiaUpdateInformation info = new ZalsaTiaUpdateInformation(version)
            {
                AppName = "ZalsaTia.exe",
                HashCode = new HashCode() { Version = HashCode.HashVersion.MD5, Hash = "00000000000000000000000000000000" },
                DownloadStrings = files.Select(f => "http://127.0.0.1:" + _port + "/downloads/" + f).ToList()
            };
            // Overwrites any earlier newest.xml, so each call replaces the offered version and
            // file list.
            using (StreamWriter writer = new StreamWriter(Path.Combine(_serverFolder, "newest.xml")))
                new XmlSerializer(typeof(ZalsaTiaUpdateInformation)).Serialize(writer, info);
        }

        /// <summary>
        /// What the stand-in saved, oldest first.
        /// </summary>
        private List<UserInformations> received()
        {
            string folder = Path.Combine(_serverFolder, "received");
            // No upload yet means no folder; an empty list lets TamperedUpload assert that nothing
            // arrived.
            if (!Directory.Exists(folder))
                return new List<UserInformations>();
            XmlSerializer serializer = new XmlSerializer(typeof(UserInformations));
            return Directory.GetFiles(folder).OrderBy(f => f)
                .Select(f => (UserInformations)serializer.Deserialize(new StringReader(File.ReadAllText(f)))).ToList();
        }

        private static string[] tallies(UserInformations info)
        {
            // One line per tally, such as "2024-03-13 SAMPLE 2": day, method and count.
            return info.itemsList.Select(m => m.time.ToString("yyyy-MM-dd") + " " + m.method + " " + m.count).ToArray();
        }
        #endregion
    }
}
