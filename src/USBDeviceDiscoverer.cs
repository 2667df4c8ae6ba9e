/*
 * Serves a list of attached USB serial devices to a local TCP client. The constructor binds a
 * listener to loopback and prepares a worker thread, and run starts it; the worker accepts one
 * client and hands it to a handler thread. The handler reads one-byte commands: 'g' answers with
 * an XML-serialized USBDeviceList built by Discover, 'e' echoes the byte and closes, and the
 * connection also closes after about ten seconds without a 'g'. Discover queries WMI for Plug and
 * Play entities, keeps those matching a fixed DeviceID fragment, and extracts a COM port name, a
 * nine-character ID slice and whether the status is OK.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Management;
using System.Net;
using ZalsaTia.App.Devices;
using System.Threading;
using System.Xml.Serialization;
using ZalsaTia.App.Devices.USBSerialDevices;
using System.Security.Permissions;
using System.Security;

namespace
    ZalsaTia.App.USBDiscoverer
{
    public class USBDeviceDiscoverer
    {
        TcpListener _tcpListener;
        Thread _thread;


        public USBDeviceDiscoverer()
        {
            // Binding to IPAddress.Loopback means only processes on the same machine can connect;
            // listening does not begin until the worker thread runs.
            _tcpListener = new TcpListener(IPAddress.Loopback, 65213);
            // The thread object is created once, so run can be called only once; starting the same
            // Thread a second time throws ThreadStateException.
            _thread = new Thread(new ThreadStart(listenForClient));

        }

        public void run()
        {
            _thread.Start();
        }

        /// <summary>
        /// Accepts a single client, stops listening and then returns, so later connections are
        /// refused.
        /// </summary>
        private void listenForClient()
        {
            _tcpListener.Start();
            // Blocks the worker thread until a client connects.
            TcpClient client = _tcpListener.AcceptTcpClient();
            _tcpListener.Stop();
            try //Prevent to Access a Destroyed TCPClient
            {
                Thread clientThread = new Thread(new ParameterizedThreadStart(clientHandleMethode));
                clientThread.Start(client);
            }
            catch (Exception ex)
            {
             
            }
        }

        private void clientHandleMethode(object client)
        {
            Console.WriteLine("New Connection");

            TcpClient tcpClient = (TcpClient)client;
				tcpClient.NoDelay = true;
                // Idle counter: each outer pass sleeps 20 ms and adds one, so reaching 512 takes
                // about 512 × 20 = 10240 ms with no 'g'; each 'g' resets it to 0.
                int count = 1;

                try
                {
                    NetworkStream stream = tcpClient.GetStream();
                    // Commands are single bytes, so each Read consumes exactly one command.
                    Byte[] input = new Byte[1];
              
                        while (tcpClient != null && count < 512)  // Wenn 10 sec keine Anfrage kommt schließ die Connection
                        {
                            if (stream.DataAvailable)
                            {
                                while (stream.DataAvailable)    // Lese so lange Buffer aus bis der leer ist
                                {
                                    stream.Read(input, 0, input.Length);
                                    // Bytes other than 'g' and 'e' are consumed and ignored
                                    // without a reply.
                                    switch (input[0])
                                    {
                                        case (int)('g'):
                                            SendData(stream);
                                            count = 0;
                                            break;
                                        case (int)('e'):
                                            {
                                                Console.WriteLine("connection loss");
                                                // The 'e' byte is sent back before closing, so the
                                                // client sees its disconnect request acknowledged.
                                                stream.Write(input, 0, input.Length);
                                                tcpClient.Close();
                                                tcpClient = null;
                                                return;

                                            }
                              
                                    }
                                    stream.Flush();
                                    // If a later Read returns no bytes, the buffer still holds 0
                                    // and matches no case instead of repeating the previous
                                    // command.
                                    input[0] = 0;
                                }
                            }
                            Thread.Sleep(20);
                            count++;

                        }
                }
                catch (Exception e)
                {
                    tcpClient.Close();
                }
                Console.WriteLine("connection reset");
            tcpClient.Close();
            tcpClient = null;
        }

        public void SendData(NetworkStream tcpStream)
        {
            XmlSerializer xser = new XmlSerializer(typeof(USBDeviceList));

            try
            {
                // Discovery runs afresh on each 'g', so every reply reflects the devices present
                // at that moment; the XML goes straight onto the stream with no length prefix.
                xser.Serialize(tcpStream, Discover());
                tcpStream.Flush();
            }
            catch (Exception e) 
            {
                
                tcpStream.Flush();
                tcpStream.Close();
            }
        }

        public USBDeviceList Discover()
        {
            // Returns every Plug and Play entity; the filtering happens in the loop below.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_PnPEntity");
            USBDeviceList list = new USBDeviceList();
            try
            {
                using (ManagementObjectCollection devices = searcher.Get())
                foreach (System.Management.ManagementObject device in devices)
                {
                    // A null DeviceID makes Contains throw, and the catch below then ends the scan
                    // with the devices added so far.
                    if (((string)device.GetPropertyValue("DeviceID")).Contains("FTDIBUS\\VID_0403+PID_6001"))
                    {
                        bool rightString = false;
                        bool comDeviceServer = false;
                        // Upper-case "COM" is checked first; rightString records which casing
                        // matched so the substring below searches for the same text.
                        if (((string)device.GetPropertyValue("Caption")).Contains("COM"))
                        {
                            rightString = true;
                            comDeviceServer = true;
                        }
                        else if (((string)device.GetPropertyValue("Caption")).Contains("com"))
                        {
                            rightString = false;
                            comDeviceServer = true;
                        }


                        // Matching entities with no COM text in Caption are still listed, with an
                        // empty port name.
                        string portname = string.Empty;
                        if (comDeviceServer)
                        {
                            if (rightString)
                                portname = ((string)device.GetPropertyValue("Caption")).Substring(((string)device.GetPropertyValue("Caption")).IndexOf("COM"));
                            else
                                portname = ((string)device.GetPropertyValue("Caption")).Substring(((string)device.GetPropertyValue("Caption")).IndexOf("com"));
                            // Example: Caption "USB Serial Port (COM3)" gives "COM3)" from the
                            // substring, and the trailing parenthesis is trimmed to leave "COM3".
                            if (portname.EndsWith(")"))
                                portname = portname.Substring(0, portname.Length - 1);
                        }
                        bool boolstate = false;
                        // Status must equal "OK" exactly; any other value, including null, leaves
                        // the device marked false.
                        if ((string)device.GetPropertyValue("Status") == "OK")
                            boolstate = true;

                        // The third argument is nine characters from index 26 of DeviceID; a
                        // DeviceID shorter than 35 characters throws ArgumentOutOfRangeException,
                        // which is caught below, so the list holds only the devices added before
                        // it.
                        list.Add(new USBDeviceInfo((string)device.GetPropertyValue("DeviceID"), portname, ((string)device.GetPropertyValue("DeviceID")).Substring(26, 9), boolstate));
                    }
               }
            }
            catch (ManagementException man)
            {
                
            }
            catch (Exception e)
            {
              
            }
            // Reached after either catch too, so the searcher is disposed whether or not the scan
            // finished.
            searcher.Dispose();
			return list;
        }
    }
}
