using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Xunit;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.App.USBDiscoverer;

namespace ZalsaTia.Tests
{
    /// <summary>
    /// The USB device list service, fed through the WMI stand-in (WMI_PNP_ENTITIES).
    /// </summary>
    public class USBDeviceDiscovererTests : IDisposable
    {
        /// <summary>
        /// Temp file shared by both tests; Dispose clears the variable and deletes the file.
        /// </summary>
        private readonly string _file = Path.GetTempFileName();

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WMI_PNP_ENTITIES", null);
            File.Delete(_file);
        }

        private void entities(params string[] lines)
        {
            File.WriteAllLines(_file, lines);
            Environment.SetEnvironmentVariable("WMI_PNP_ENTITIES", _file);
        }

        [Fact]
        public void ServesTheFtdiEntriesAndClosesOnE()
        {
            // Only the two FTDIBUS lines are kept; the port comes from the name's brackets (none
            // gives ""), the chip serial from after PID_6001+, and status Error clears Active.
            entities("FTDIBUS\\VID_0403+PID_6001+FT12AB34A\\0000\tUSB Serial Port (COM4)\tOK",
                     "USB\\VID_046D&PID_C52B\\5&1A2B\tUSB Receiver (COM9)\tOK",
                     "FTDIBUS\\VID_0403+PID_6001+FT56CD78A\\0000\tUSB Serial Converter\tError");
            new USBDeviceDiscoverer().run();

            using (TcpClient client = connect())
            {
                NetworkStream stream = client.GetStream();
                stream.ReadTimeout = 5000;
                stream.WriteByte((byte)'g');
                StringBuilder xml = new StringBuilder();
                byte[] buffer = new byte[4096];
                // TCP can split the XML, so reads go on until the closing tag arrives.
                while (!xml.ToString().Contains("</ArrayOfUSBDeviceInfo>"))
                {
                    int n = stream.Read(buffer, 0, buffer.Length);
                    Assert.True(n > 0, "closed before the list ended");
                    xml.Append(Encoding.UTF8.GetString(buffer, 0, n));
                }
                string doc = xml.ToString();
                USBDeviceList list = (USBDeviceList)new System.Xml.Serialization.XmlSerializer(typeof(USBDeviceList))
                    .Deserialize(new StringReader(doc.Substring(doc.IndexOf('<'))));

                Assert.Equal(2, list.Count);
                Assert.Equal("COM4", list[0].PortName);
                Assert.Equal("FT12AB34A", list[0].ChipSerialNumber);
                Assert.True(list[0].Active);
                Assert.Equal("", list[1].PortName);
                Assert.Equal("FT56CD78A", list[1].ChipSerialNumber);
                Assert.False(list[1].Active);

                stream.WriteByte((byte)'e');
                Assert.Equal('e', (char)stream.ReadByte());
                // After the echoed 'e', -1 shows the server closed the connection.
                Assert.Equal(-1, stream.ReadByte());
            }
        }

        [Fact]
        public void AShortDeviceIdEndsTheScanWithTheEntriesBeforeIt()
        {
            entities("FTDIBUS\\VID_0403+PID_6001+FT12AB34A\\0000\tUSB Serial Port (COM4)\tOK",
                     "FTDIBUS\\VID_0403+PID_6001+FT1\tUSB Serial Port (COM5)\tOK",
                     "FTDIBUS\\VID_0403+PID_6001+FT56CD78A\\0000\tUSB Serial Port (COM6)\tOK");

            USBDeviceList list = new USBDeviceDiscoverer().Discover();

            Assert.Equal("FT12AB34A", Assert.Single(list).ChipSerialNumber);
        }

        private static TcpClient connect()
        {
            // run() may not be listening yet: up to 52 tries, 100 ms apart, about 5 seconds,
            // before the last error is thrown.
            for (int i = 0; ; i++)
            {
                try
                {
                    return new TcpClient("127.0.0.1", 65213);
                }
                catch (SocketException)
                {
                    if (i > 50) throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
        }
    }
}
