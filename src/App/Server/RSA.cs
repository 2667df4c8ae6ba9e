/*
 * Generates an RSA key pair of 1024 bits with BouncyCastle on a background thread and signals
 * completion through a callback on that thread. Once the keys exist, the public key can be
 * exported as PEM. Decryption with the own private key and encryption with a partner's public key
 * both use PKCS#1 v1.5 padding. Methods that read _keys need generation to have finished first.
 */
using System;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Utilities.IO.Pem;
using System.Threading;
using System.IO;


namespace ZalsaTia.App.Server
{
    class RSA
    {
        public EVENT_RSA_KeyPairGenerated event_RSA_keyPairGenerated = null;

        private AsymmetricCipherKeyPair _keys = null;
        private Thread _t = null;
        public RSA()
        {
            // The thread is built once, so generateKey works only once per instance; a second
            // Start throws ThreadStateException.
            _t = new Thread(new ThreadStart(generateKeys));
            _t.Priority = ThreadPriority.AboveNormal;
            _t.Name = "KeyGenerator";
        }

        public void generateKey()
        {
            if (_t != null)
                _t.Start();
        }

        private void generateKeys()
        {
            SecureRandom random = new SecureRandom();
            RsaKeyPairGenerator r = new RsaKeyPairGenerator();
            r.Init(new KeyGenerationParameters(random, 1024));
            // _keys is assigned before the callback runs, so subscribers can already read the
            // public key.
            _keys = r.GenerateKeyPair();
            if (event_RSA_keyPairGenerated != null)
                event_RSA_keyPairGenerated();
        }
        
        public string getPublicKey()
        {
            TextWriter textWriter = new StringWriter();
            Org.BouncyCastle.OpenSsl.PemWriter pemWriter = new Org.BouncyCastle.OpenSsl.PemWriter(textWriter);
            pemWriter.WriteObject(_keys.Public);
            pemWriter.Writer.Flush();
            textWriter.Close();
            // ToString still returns the text after Close, so the PEM string is returned whole.
            return textWriter.ToString();
        }

        public void getPublicKey(ref Org.BouncyCastle.OpenSsl.PemWriter pem)
        {
            pem.WriteObject(_keys.Public);
            pem.Writer.Flush();
            // Closes the writer underneath the caller's PemWriter, so the caller can write nothing
            // more to it.
            pem.Writer.Close();
        }

        public string Encrypt(string message, AsymmetricKeyParameter partnerPublicKey)
        {
            IAsymmetricBlockCipher cipher = new RsaEngine();
            Pkcs1Encoding encoder = new Pkcs1Encoding(cipher);
            // With PKCS#1 v1.5 and a 1024-bit partner key, the input can be at most 117 bytes (127
            // minus 10 bytes of padding); a longer UTF-8 message throws.
            encoder.Init(true, partnerPublicKey);
            Byte[] byteData = Encoding.UTF8.GetBytes(message);
            return Convert.ToBase64String(encoder.ProcessBlock(byteData, 0, byteData.Length));
        }

        public byte[] Decrypt(string base64EncodedString)
        {
            try
            {
                return this.Decrypt(Convert.FromBase64String(base64EncodedString));
            }
            catch (FormatException)
            {
                // Invalid Base64 gives null, just like a failed decryption, so callers only need
                // to test for null.
                return null;
            }
        }

        public byte[] Decrypt(byte[] encodedMessage)
        {
            try
            {
                IAsymmetricBlockCipher cipher = new RsaEngine();
                Pkcs1Encoding encoder = new Pkcs1Encoding(cipher);
                encoder.Init(false, _keys.Private);
                return encoder.ProcessBlock(encodedMessage, 0, encodedMessage.Length);
            }
            catch
            {
                // Any failure, including a call before the keys exist or wrong padding, returns
                // null instead of throwing.
                return null;
            }
        }
    }
}
