/*
 * Loads a certificate file, checks it with Verify and prints the outcome to the console. When
 * verification fails, chain opens the current user's personal store and lets the user pick among
 * its time-valid certificates in a dialog. It then prints details of the failing certificate and
 * shows it in the standard certificate dialog. A missing file does nothing, and a file that cannot
 * be loaded prints a message instead of throwing.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using System.IO;
using System.Security;
using System.Net.Security;
using System.Security.Authentication;
using System.Xml.Serialization;
using ZalsaTia.App.Views.GIS;
using ZalsaTia.App.LOG;

namespace ZalsaTia.App.Server
{
    class Certificate
    {
        
        public Certificate()
        {
        }

        public void validate(string file)
        {
            if (System.IO.File.Exists(file))
            {
                try
                {
                    X509Certificate2 c = new X509Certificate2();
                    // Import fills the empty instance from the file; an unreadable or
                    // non-certificate file throws into the catch below.
                    c.Import(file);
                    Console.WriteLine(c.ToString());
                    // Verify runs chain validation and returns false rather than throwing when a
                    // check fails.
                    if (c.Verify())
                    {
                        Console.WriteLine("ok");
                    }
                    else
                    {
                        Console.WriteLine("false - why?");
                        chain(c);
                    }
                }
                catch (Exception)
                {
                    // Also catches anything thrown inside chain, such as a failure to open the
                    // store.
                    Console.WriteLine("Zertifikat konnte nicht geladen werden!");
                }
            }
        }

        public void chain(X509Certificate2 cert)
        {
            // Open the store.
            X509Store store = new X509Store("MY",StoreLocation.CurrentUser);
            // OpenExistingOnly throws if the store does not exist instead of creating it.
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection coll = store.Certificates;

	        // Keeps certificates valid at the current local time; the false argument also keeps
	        // those whose chain does not validate.
	        X509Certificate2Collection findResult = coll.Find(X509FindType.FindByTimeValid,DateTime.Now, false);

	        // Select a certificate
	        X509Certificate2Collection collSelected = X509Certificate2UI.SelectFromCollection(findResult, "Test Certificate Select",
		        "Select a certificate from the following list to get information on that certificate",X509SelectionFlag.MultiSelection);
	        // The selection dialog blocks until it is closed; the count printed is the number of
	        // certificates the user selected.
	        Console.WriteLine("Number of certificates: {0}{1}",collSelected.Count,Environment.NewLine);

            X509Certificate2 x509 = cert;
            try
            {
                // RawData holds the certificate's encoded bytes; the content type and length
                // printed below are computed from it.
                byte[] rawdata = x509.RawData;
                Console.WriteLine("Content Type: {0}{1}", X509Certificate2.GetCertContentType(rawdata),Environment.NewLine);
                Console.WriteLine("Friendly Name: {0}{1}",x509.FriendlyName,Environment.NewLine);
                Console.WriteLine("Certificate Verified?: {0}{1}",x509.Verify(),Environment.NewLine);
                Console.WriteLine("Simple Name: {0}{1}",x509.GetNameInfo(X509NameType.SimpleName,true),Environment.NewLine);
                Console.WriteLine("Signature Algorithm: {0}{1}",x509.SignatureAlgorithm.FriendlyName,Environment.NewLine);
                // A CryptographicException from any of these reads ends the listing with the
                // message below; other exceptions go on to validate's catch.
                Console.WriteLine("Public Key: {0}{1}",x509.PublicKey.Key.ToXmlString(false),Environment.NewLine);
                Console.WriteLine("Certificate Archived?: {0}{1}",x509.Archived,Environment.NewLine);
                Console.WriteLine("Length of Raw Data: {0}{1}",x509.RawData.Length,Environment.NewLine);
                X509Certificate2UI.DisplayCertificate(x509);
                // Reset empties the certificate object, so the caller's instance holds no
                // certificate afterwards.
                x509.Reset();
            }
            catch (CryptographicException)
            {
                Console.WriteLine("Information could not be written out for this certificate.");
            }
            // Reached after the listing whether or not the CryptographicException catch ran.
            store.Close();
        }
    }
}
