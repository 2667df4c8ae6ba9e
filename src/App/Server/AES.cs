/*
 * Wraps an AES-256 CBC cipher with PKCS7 padding that keeps one key across calls; setKey replaces
 * that key. Encrypt draws a fresh IV for each message and encrypts the UTF-8 text. It then
 * prefixes the IV and appends a SHA-256 hash of IV plus ciphertext, returning the whole as Base64.
 * EncryptTest instead uses a fixed key and IV and returns only the bare ciphertext.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;

namespace ZalsaTia.App.Server
{
    class AES
    {
        private AesManaged _aes = null;
        public AES()
        {
            _aes = new AesManaged();
            _aes.KeySize = 256;
            _aes.Padding = PaddingMode.PKCS7;
            _aes.Mode = CipherMode.CBC;
        }

        public string EncryptTest(string message)
        {
            _aes.Key = Convert.FromBase64String("AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=");
            _aes.IV = Convert.FromBase64String("ERlrmIDTngTWuIhR4EWbmA==");
            ICryptoTransform encryptor = _aes.CreateEncryptor();
            byte[] encrypted;
            // Create the streams used for encryption. 
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        //Write all data to the stream.
                        swEncrypt.Write(message);
                        swEncrypt.Flush();
                    }
                    // Read only after the StreamWriter is disposed, which closes the CryptoStream
                    // and writes the final padded block; read earlier, that block would be
                    // missing.
                    encrypted = msEncrypt.ToArray();
                }
            }

            return Convert.ToBase64String(encrypted);
        }

        public string Encrypt(string message)
        {
            // With a new random IV for each call, the same message gives different output each
            // time. The IV travels in the output so that a receiver can decrypt.
            _aes.GenerateIV();
            ICryptoTransform encryptor = _aes.CreateEncryptor();
            byte[] encrypted = null;
            // Create the streams used for encryption. 
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        //Write all data to the stream.
                        swEncrypt.Write(message);
                        swEncrypt.Flush();
                    }
                    encrypted = msEncrypt.ToArray();
                }
            }

            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(msEncrypt))
                {
                    // BinaryWriter.Write(byte[]) writes the raw bytes without a length prefix, so
                    // the 16-byte IV is followed directly by the ciphertext.
                    bw.Write(_aes.IV);
                    bw.Write(encrypted);
                    bw.Flush();
                }
                encrypted = msEncrypt.ToArray();
            }

            SHA256Cng sha256 = new SHA256Cng();
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(msEncrypt))
                {
                    bw.Write(encrypted);
                    // The hash covers IV and ciphertext and adds 32 bytes. For a 20-byte message:
                    // 16 IV + 32 padded ciphertext + 32 hash = 80 bytes, which is 108 Base64
                    // characters.
                    bw.Write(sha256.ComputeHash(encrypted));
                    bw.Flush();
                }
                encrypted = msEncrypt.ToArray();
            }

            return Convert.ToBase64String(encrypted);
        }

        public void setKey(byte[] aesKey)
        {
            // A null key is ignored and the current key stays in use.
            if (aesKey != null)
                _aes.Key = aesKey;
        }

        public void setKey(string base64AesKey)
        {
            // Invalid Base64 throws FormatException. AES accepts keys of 16, 24 or 32 bytes; any
            // other length throws.
            _aes.Key = Convert.FromBase64String(base64AesKey);
        }
    }
}
