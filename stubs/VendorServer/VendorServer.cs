// Stand-in for the vendor's update and data server, which can't be had here.
// It answers only what ZalsaTia calls, on http://127.0.0.1:<port>/, from one folder:
//   GET  online                                 200
//   GET  api/update/v1/newest.xml               <folder>/newest.xml, 404 when absent
//   GET  downloads/<file>                       <folder>/<file>, 404 when absent
//   POST api/userdata/v1/keys/getAESSessionKey  the client's PEM public key in; a fresh 256-bit AES
//                                               key out, RSA PKCS#1-encrypted, base64; kept as the
//                                               session key
//   POST api/userdata/v1/postUserInformation    base64( IV(16) | AES-CBC ciphertext | SHA-256 of
//                                               IV+ciphertext ): hash checked, decrypted with the
//                                               session key, saved in <folder>/received/; a bad
//                                               hash gets 400 and nothing is saved; a plain XML
//                                               body is saved as it is
//   POST api/userdata/v1/postGISData            saved in <folder>/received/
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

namespace VendorServer
{
    public class VendorServer : IDisposable
    {
        public string Prefix { get; private set; }

        private string _folder;
        private HttpListener _listener;
        private Thread _thread;
        private byte[] _sessionKey;
        private int _received = 0;

        public VendorServer(int port, string folder)
        {
            _folder = folder;
            Prefix = "http://127.0.0.1:" + port + "/";
        }

        public void Start()
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(Prefix);
            _listener.Start();
            _thread = new Thread(serve) { Name = "VendorServer", IsBackground = true };
            _thread.Start();
        }

        public void Dispose()
        {
            _listener.Close();
            _thread.Join();
        }

        private void serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    answer(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    // Once the answer has begun (a client that cancelled a download) the status stays.
                    try
                    {
                        context.Response.StatusCode = 500;
                    }
                    catch (InvalidOperationException) { }
                }
                context.Response.Close();
            }
        }

        private void answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.TrimStart('/');
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            Console.WriteLine(context.Request.HttpMethod + " " + path);

            if (path == "online")
                send(context, "online");
            else if (path == "api/update/v1/newest.xml")
                sendFile(context, Path.Combine(_folder, "newest.xml"));
            else if (path.StartsWith("downloads/"))
                sendFile(context, Path.Combine(_folder, Path.GetFileName(Uri.UnescapeDataString(path))));
            else if (path == "api/userdata/v1/keys/getAESSessionKey")
                send(context, newSessionKey(body));
            else if (path == "api/userdata/v1/postUserInformation")
                receiveUserInformation(context, body);
            else if (path == "api/userdata/v1/postGISData")
                save("GISData", body);
            else
                context.Response.StatusCode = 404;
        }

        /// <summary>
        /// Makes the session key and returns it encrypted with the client's public key.
        /// </summary>
        private string newSessionKey(string pem)
        {
            AsymmetricKeyParameter publicKey = (AsymmetricKeyParameter)new PemReader(new StringReader(pem)).ReadObject();
            byte[] key = new byte[32];
            new SecureRandom().NextBytes(key);
            Pkcs1Encoding encoder = new Pkcs1Encoding(new RsaEngine());
            encoder.Init(true, publicKey);
            _sessionKey = key;
            return Convert.ToBase64String(encoder.ProcessBlock(key, 0, key.Length));
        }

        private void receiveUserInformation(HttpListenerContext context, string body)
        {
            if (body.TrimStart().StartsWith("<"))
            {
                save("UserInformation", body);
                return;
            }
            byte[] data = Convert.FromBase64String(body);
            byte[] message = data.Take(data.Length - 32).ToArray();
            byte[] hash = data.Skip(data.Length - 32).ToArray();
            if (_sessionKey == null || !SHA256.Create().ComputeHash(message).SequenceEqual(hash))
            {
                context.Response.StatusCode = 400;
                return;
            }
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = _sessionKey;
                aes.IV = message.Take(16).ToArray();
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(message, 16, message.Length - 16);
                save("UserInformation", Encoding.UTF8.GetString(plain));
            }
        }

        private void save(string name, string text)
        {
            string folder = Path.Combine(_folder, "received");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, name + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref _received) + ".xml"), text);
        }

        private void send(HttpListenerContext context, string text)
        {
            send(context, Encoding.UTF8.GetBytes(text));
        }

        private void send(HttpListenerContext context, byte[] bytes)
        {
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private void sendFile(HttpListenerContext context, string file)
        {
            if (!File.Exists(file))
            {
                context.Response.StatusCode = 404;
                return;
            }
            send(context, File.ReadAllBytes(file));
        }
    }
}
