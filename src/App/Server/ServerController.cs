/*
 * Builds URLs to the configured server and sends plain HTTP GET and POST requests, returning
 * response bodies as strings. Host, port and ping host come from application settings, read on
 * every access. checkConnections pings the ping host and requests the online path, storing both
 * results in public static flags. sendPostData reports failure by returning null, while
 * sendGetRequest lets exceptions through, which isServerReachable relies on. The instance methods
 * fetch survey, area and key data with extra request options, and register a certificate check on
 * ServicePointManager.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.NetworkInformation;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Xml.Serialization;
using ZalsaTia.App.Views.GIS;
using ZalsaTia.App.LOG;
using ZalsaTia.App;

namespace ZalsaTia.App.Server
{
    class ServerController
    {
        /// <summary>
        /// Read from the settings on each use, so a changed setting applies to the next request.
        /// </summary>
        private static int serverPort { get { return Properties.Settings.Default.ServerPort; } }
        private const string serverProtocol = "http";
        private static string serverPath { get { return Properties.Settings.Default.ServerHost; } }

        public static bool internetAvailable = false;
        public static bool serverReachable = false;

        public ServerController()
        {
            
        }

        public static string getServerPath()
        {
            return serverProtocol + "://" + serverPath + ":" + serverPort + "/";
        }
        public static bool checkConnections()
        {
            // Both checks run even when the ping fails, so both flags are refreshed on every call.
            internetAvailable = IsConnectedToInternet();
            serverReachable = isServerReachable();

            return internetAvailable && serverReachable;
        }

        public static bool IsConnectedToInternet()
        {
            string host = Properties.Settings.Default.PingHost;
            Ping p = new Ping();
            try
            {
                // Waits up to 3000 ms. A timeout gives a non-success status, and an exception such
                // as an unresolvable host is swallowed; both end in false.
                PingReply reply = p.Send(host, 3000);
                if (reply.Status == IPStatus.Success)
                    return true;
            }
            catch {}
            finally { p.Dispose(); }

            return false;
        }

        public static bool isServerReachable()
        {
            bool reachable = false;
            try
            {
                // Any exception counts as unreachable, including an HTTP error status, which
                // GetResponse throws as WebException; the body itself is ignored.
                sendGetRequest("online");
                reachable = true;
            }
            catch { }
            return reachable;
        }
        public static string sendPostData(byte[] data, string specificPath)
        {
            try
            {
                UriBuilder request = new UriBuilder(serverProtocol, serverPath, serverPort, specificPath);
                WebRequest req = WebRequest.Create(request.Uri);
                WebResponse resp = null;

                req.Method = "POST";
                req.ContentType = "text/plain";
                // Must equal the number of bytes written below, or the request fails and null is
                // returned.
                req.ContentLength = data.Length;

                Stream postDataStream = req.GetRequestStream();
                postDataStream.Write(data, 0, data.Length);
                postDataStream.Close();

                resp = req.GetResponse();

                StreamReader si = new StreamReader(resp.GetResponseStream());
                string answer = si.ReadToEnd();
                // Mono holds the connection until the response is closed, and allows two per host.
                resp.Close();
                return answer;
            }
            catch { }
            // null, not an empty answer: the post failed.
            return null;
        }

        public static string sendGetRequest(string specificPath)
        {
            try
            {
                UriBuilder request = new UriBuilder(serverProtocol, serverPath, serverPort, specificPath);
                WebRequest req = WebRequest.Create(request.Uri);

                WebResponse resp = null;

                req.Method = "GET";

                resp = req.GetResponse();

                StreamReader si = new StreamReader(resp.GetResponseStream());
                string answer = si.ReadToEnd();
                // Mono holds the connection until the response is closed, and allows two per host.
                resp.Close();
                return answer;
            }
            catch (Exception ex)
            {
                // Rethrows so that callers can tell a failed request from an empty body.
                throw ex;
            }
        }

        public static string sendPostData(string data, string specificPath)
        {
            // Text is sent as UTF-8 bytes, so ContentLength counts bytes, not characters.
            return sendPostData(System.Text.Encoding.UTF8.GetBytes(data), specificPath);
        }

        public XMLSurveys getSurvey()
        {
            XMLSurveys xmlSurveys = null;

            UriBuilder request = new UriBuilder(serverProtocol, serverPath, serverPort, "survey.xml");
            WebRequest req = WebRequest.Create(request.Uri);
            WebResponse resp = null;
            StreamReader responseReader = null;

            req.AuthenticationLevel = AuthenticationLevel.MutualAuthRequired;
            req.Timeout = 5000;
            req.Method = "GET";

            // The callback is added to the process-wide ServicePointManager, so it applies to
            // every HTTPS connection, and each call adds one more copy.
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(myCertification);

            resp = req.GetResponse();

            //Print Data
            responseReader = new StreamReader(resp.GetResponseStream());
            Console.WriteLine(responseReader.ReadToEnd());
            resp.Close();

            return xmlSurveys;
        } 

        public areas getAreas()
        {
            UriBuilder request = new UriBuilder(serverProtocol, serverPath, serverPort, "api/userdata/v1/area.xml");
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(request.Uri);

            req.AuthenticationLevel = AuthenticationLevel.MutualAuthRequired;
            req.Timeout = 5000;
            req.Accept = "*/*";
            req.Method = "GET";
            req.UserAgent = "FOO";
            req.Proxy = null;

            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(myCertification);
            // Status codes of 400 and above throw WebException here, before the description check
            // runs.
            HttpWebResponse resp = (HttpWebResponse)req.GetResponse();

            // Matches any reason phrase that contains OK, so the check depends on the server's
            // status text.
            if (resp.StatusDescription.Contains("OK"))
            {
                Stream si = resp.GetResponseStream();
                StreamReader sr = new StreamReader(si);
                try
                {
                    XmlSerializer areaSerializer = new XmlSerializer(typeof(areas));
                }
                catch (Exception)
                { 
                
                }
                
            }
            else 
            { 
                
            }
            resp.Close();
            return null;
        }

        private void getServerPublic()
        {
            try
            {
                UriBuilder request = new UriBuilder(serverProtocol, serverPath, serverPort, "api/userdata/v1/keys/ServerPublic");
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(request.Uri);

                req.Timeout = 5000;
                req.Accept = "*/*";
                req.Method = "GET";
                req.UserAgent = "FOO";
                req.Proxy = null;

                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();

                Stream si = resp.GetResponseStream();
                // The response body is written to a file so that X509Certificate2 can load it by
                // path.
                FileStream fs = File.Create(@"C:\Users\LabUser\Desktop\cert.pem");
                int count = 0;
                byte[] buffer = new byte[1024];
                int readBytes = 0;
                // Copies in 1024-byte chunks until Read returns 0; count holds the running total
                // of bytes written.
                do
                {
                    readBytes = si.Read(buffer, 0, buffer.Length);
                    fs.Write(buffer, 0, readBytes);
                    count += readBytes;
                } while (readBytes > 0);
                fs.Close();
                X509Certificate2 c = new X509Certificate2(@"C:\Users\LabUser\Desktop\cert.pem");
                // The cast works only when the certificate's public key loads as
                // RSACryptoServiceProvider; otherwise the InvalidCastException goes to the catch
                // below.
                RSACryptoServiceProvider rsacsp = (RSACryptoServiceProvider)c.PublicKey.Key;
                Console.WriteLine("Pub Key: {0}", rsacsp.ToXmlString(false));
                // Passing false selects PKCS#1 v1.5 padding, which is randomized, so the printed
                // ciphertext differs on every run.
                Console.WriteLine(Convert.ToBase64String(rsacsp.Encrypt(Encoding.Unicode.GetBytes("Hallo"), false)));

                StreamReader sr = new StreamReader(si);
                request = null;
                // This URI uses localhost port 3000 rather than the host and port from the
                // settings.
                request = new UriBuilder(serverProtocol, "localhost", 3000, "api/userdata/v1/keys/SeasonAES");
                byte[] encodedAES = rsacsp.Encrypt(Encoding.UTF8.GetBytes("Hallo"), false);
            }
            catch (Exception)
            {

            }
        }
        private static bool myCertification(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            // Accepts a server certificate only when the default checks reported no name, chain or
            // availability error.
            return error == SslPolicyErrors.None;
        }
    }
}
