// Stand-in for WMI (System.Management), which these machines lack: Mono's own System.Management
// throws NotImplementedException from Get(). It answers only the query USBDeviceDiscoverer makes,
// "Select * From Win32_PnPEntity". Its Win32_PnPEntity instances come from the file named by the
// environment variable WMI_PNP_ENTITIES, one entity per line: DeviceID, Caption and Status,
// separated by tabs. No file: no entities. Any other query is refused with a ManagementException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> _properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            _properties = properties;
        }

        public object GetPropertyValue(string propertyName)
        {
            object value;
            if (!_properties.TryGetValue(propertyName, out value))
                throw new ManagementException("Not found: " + propertyName);
            return value;
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public int Count { get { return _objects.Count; } }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        // WMI's collection holds COM objects; this one holds nothing to release.
        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private static readonly string[] PnPEntityProperties = { "DeviceID", "Caption", "Status" };
        private readonly string _query;

        public ManagementObjectSearcher(string queryString)
        {
            _query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            if (!Regex.IsMatch(_query ?? "", @"^\s*select\s+\*\s+from\s+Win32_PnPEntity\s*$", RegexOptions.IgnoreCase))
                throw new ManagementException("Invalid query: " + _query);

            List<ManagementObject> entities = new List<ManagementObject>();
            string file = Environment.GetEnvironmentVariable("WMI_PNP_ENTITIES");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return new ManagementObjectCollection(entities);

            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0)
                    continue;
                string[] fields = line.Split('\t');
                Dictionary<string, object> properties = new Dictionary<string, object>();
                for (int i = 0; i < PnPEntityProperties.Length; i++)
                    properties[PnPEntityProperties[i]] = i < fields.Length ? fields[i] : null;
                entities.Add(new ManagementObject(properties));
            }
            return new ManagementObjectCollection(entities);
        }

        // Nothing to release: the entities are read anew on each Get.
        public void Dispose()
        {
        }
    }
}
