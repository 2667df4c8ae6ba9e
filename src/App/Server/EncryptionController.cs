/*
 * Coordinates the key exchange. keyExchange starts RSA key generation on its own thread. When the
 * pair exists, the callback posts the public key to the server and decrypts the returned AES
 * session key with the private key. Once that key is set, the encryptingReady event fires, and
 * encryptAES uses the key from then on.
 */
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;


namespace ZalsaTia.App.Server
{
    public class EncryptionController
    {
        public EVENT_ENC_EncryptingReady event_ENC_encryptingReady = null;

        private AES _aesController = null;
        private RSA _rsaController = null;

        public EncryptionController()
        {
            _rsaController = new RSA();
            // Subscribed in the constructor, before any key exchange can start, so the callback
            // cannot be missed; it runs on the key generator thread.
            _rsaController.event_RSA_keyPairGenerated += new EVENT_RSA_KeyPairGenerated(getServerAESSessionKey);
            _aesController = new AES();
        }

        public string encryptAES(string message)
        {
            return _aesController.Encrypt(message);
        }

        public string encryptRSA(string message, AsymmetricKeyParameter publicKeyToEncrypt)
        {
            return _rsaController.Encrypt(message, publicKeyToEncrypt);
        }

        public void keyExchange()
        {
            if (_rsaController != null)
                _rsaController.generateKey();
        }

        private void getServerAESSessionKey()
        {
            string encryptedAESSessionKey = ServerController.sendPostData(_rsaController.getPublicKey(), "api/userdata/v1/keys/getAESSessionKey");
            // Without a session key from the server encrypting is not ready.
            byte[] aesKey = encryptedAESSessionKey == null ? null : _rsaController.Decrypt(encryptedAESSessionKey);
            // A failed post, bad Base64 or a failed decryption all end here, and the ready event
            // does not fire.
            if (aesKey == null)
                return;
            _aesController.setKey(aesKey);

            if (event_ENC_encryptingReady != null)
                event_ENC_encryptingReady();
        }
    }
}
