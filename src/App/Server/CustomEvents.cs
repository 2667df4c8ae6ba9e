/*
 * Declares three delegate signatures: two parameterless notifications and one passing a DataItem
 * list, which has the same parameters as EVENT_Data_dataListChanged but is not interchangeable
 * with it.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using System.Windows.Forms;
using ZalsaTia.App.Data;
using ZalsaTia.App.Share;

namespace ZalsaTia.App.Server
{
    public delegate void EVENT_RSA_KeyPairGenerated();
    public delegate void EVENT_ENC_EncryptingReady();
    public delegate void EVENT_USERINFO_DATALIST_CHANGED(List<DataItem> dataList);
}
