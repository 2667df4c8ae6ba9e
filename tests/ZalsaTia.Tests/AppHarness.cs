using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.App.Share;
using ZalsaTia.View;

namespace ZalsaTia.Tests
{
    /// <summary>
    /// Opens the main window the way Program.Main does, on a data folder of the test's own, and
    /// reaches into its private members the way a user's clicks would.
    /// </summary>
    static class AppHarness
    {
        /// <summary>
        /// Writes config.xml with accepted terms and complete account data.
        /// </summary>
        public static void SeedConfig(string dataFolder, params USBDeviceInfo[] savedDevices)
        {
            ConfigData config = new ConfigData()
            {
                _AGBAccepted = true,
                _Country = "Kenya",
                _City = "Nairobi",
                _Company = "Lab One",
                _Email = "lab@example.org",
                _Surname = "Otieno",
                _Name = "Amina",
                _Title = "Mr",
            };
            config._SavedDevices.AddRange(savedDevices);
            WriteConfig(dataFolder, config);
        }

        public static void WriteConfig(string dataFolder, ConfigData config)
        {
            using (StreamWriter writer = new StreamWriter(Path.Combine(dataFolder, "config.xml")))
                new XmlSerializer(typeof(ConfigData)).Serialize(writer, config);
        }

        public static ConfigData ReadConfig(string dataFolder)
        {
            using (StreamReader reader = new StreamReader(Path.Combine(dataFolder, "config.xml")))
                return (ConfigData)new XmlSerializer(typeof(ConfigData)).Deserialize(reader);
        }

        /// <summary>
        /// Points the FTDI stand-in at a fresh folder: each file put there is an attached device.
        /// </summary>
        public static string NewDeviceFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "zalsatia-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("FTDI_DEVICES", folder);
            return folder;
        }

        public static formMainWindow Open()
        {
            formMainWindow window = new formMainWindow();
            window.Show();
            Application.DoEvents();
            return window;
        }

        /// <summary>
        /// Closes the window as the user does: the controller is disposed and config.xml written.
        /// </summary>
        public static void Close(formMainWindow window)
        {
            window.Close();
            window.Dispose();
            Application.DoEvents();
        }

        public static bool Pump(Func<bool> until, int seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                if (until())
                    return true;
                Thread.Sleep(20);
            }
            return until();
        }

        public static T Get<T>(object target, string name)
        {
            Type type = target.GetType();
            while (type != null)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(target);
                PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (property != null)
                    return (T)property.GetValue(target);
                type = type.BaseType;
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// Clicks a button of the window by calling its Click handler.
        /// </summary>
        public static void Click(formMainWindow window, string handler)
        {
            Call(window, handler, null, EventArgs.Empty);
            Application.DoEvents();
        }
    }
}
