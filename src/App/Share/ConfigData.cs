/*
 * Holds the user's settings, contact details and saved device list; UserInformations serializes an
 * instance into each post it sends, so these values travel with the measurement tallies.
 */
using ZalsaTia.App.Devices.USBSerialDevices;
using System.Reflection;
using System.Security.Cryptography;

namespace ZalsaTia.App.Share
{
    public class ConfigData
    {
        public bool _AGBAccepted { get; set; }
        public string _AGBHash { get; set; }
        public string _EXECUTABLE { get; set; }
        public string _CustomerNumber { get; set; }
        public string _SerialKey { get; set; }


        //user data
        public string _VERSION { get; set; }
        /// <summary>
        /// A public field rather than a property; XmlSerializer still writes it.
        /// </summary>
        public string _Language;

        public string _Country { get; set; }
        public string _Phone { get; set; }
        public string _Name { get; set; }
        public string _Surname { get; set; }
        public string _Company { get; set; }
        public string _City { get; set; }
        public string _Street { get; set; }
        public string _Title { get; set; }
        public string _Email { get; set; }

        public USBDeviceList _SavedDevices { get; set; }

        /// <summary>
        /// Sets every text to empty, the language to English and the device list to empty, and
        /// records the entry assembly's file path; _VERSION is left null.
        /// </summary>
        public ConfigData()
        {
            _EXECUTABLE = Assembly.GetEntryAssembly().Location;
            _AGBAccepted = false;
            _AGBHash = "";
            _CustomerNumber = "";
            _SerialKey = "";
            _Country = "";
            _Company = "";
            _City = "";
            _Street = "";
            _Title = "";
            _Phone = "";
            _Surname = "";
            _Name = "";
            _Email = "";
            _Language = "English";
            _SavedDevices = new USBDeviceList();
        }
    }
}
