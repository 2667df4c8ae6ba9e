using ZalsaTia.App.Data;
using ZalsaTia.Properties;
using FTD2XX_NET;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZalsaTia.App.Devices.USBSerialDevices
{
    /// <summary>
    /// Ordered list of detected devices. The Equals* comparisons below match entries by position,
    /// so the same devices in a different order count as different.
    /// </summary>
    public class USBDeviceList : List<USBDeviceInfo>
    {
        // Wählt zurück ob current Device eine new Device ist !
        public bool needUserUpdate()
        {
            // An empty list returns false.
            bool bReturn = false;
            foreach (USBDeviceInfo device in this)
            {
                if (!device.Viewable) bReturn = true;
                // An empty chip serial resets any earlier true. The result is true only if a
                // non-viewable device follows the last empty-serial device.
                if (device.ChipSerialNumber.Equals("")) bReturn = false;
            }
            return bReturn;
        }
        // Schauen ob dieses "USBDeviceList" dem aktuellen "USBDeviceList" gleicht
        public bool Equals(USBDeviceList obj)
        {
            bool isEquale = true;
            if (obj == null) return false;
            else if (obj.Count != this.Count) return false;
            else
            {
                // Compares entries at the same index only. Two empty lists are equal.
                for (int i = 0; i < obj.Count; i++)
                {
                    if (!isEquale) break;
                    isEquale = this[i].Equals(obj[i]);
                }
            }
            return isEquale;
        }
        // Wähle Current Object con USBDeviceList zurück wenn aktuel Object gleich zu übergebene('obj') Object !
        public USBDeviceInfo getObj(USBDeviceInfo obj)
        {
            // Returns the stored instance that matches on InstanceName and PortName, not the
            // argument itself. Returns null if nothing matches.
            foreach (USBDeviceInfo info in this)
            {
                if (info.Equals(obj))
                {
                    return info;
                }
            }
            return null;
        }
        // Schauen ob dieses "SelectDevice" dem "SelectDevice" in aktuellen "USBDeviceList" gleicht
        public bool EqualsLevelObject(USBDeviceList obj)
        {
            bool isEquale = true;
            if (obj == null) return false;
            else if (obj.Count != this.Count) return false;
            else
            {
                for (int i = 0; i < obj.Count; i++)
                {
                    if (!isEquale) break;
                    isEquale = this[i].EqualsLevelObject(obj[i]);
                }
            }
            return isEquale;
        }
        // Schauen ob dieses "USBDeviceList" dem aktuellen "USBDeviceList" anhand seiner "InstanceName" gleicht
        public bool EqualsLevelDevice(USBDeviceList obj)
        {
            bool isEquale = true;
            if (obj == null) return false;
            else if (obj.Count != this.Count) return false;
            else
            {
                for (int i = 0; i < obj.Count; i++)
                {
                    if (!isEquale) break;
                    // Matches on InstanceName only, so a change of PortName alone still counts as
                    // equal.
                    isEquale = this[i].EqualsLevelDevice(obj[i]);
                }
            }
            return isEquale;
        }
        // ("USBDeviceList" bereits exitiert im current "USBDeviceList")
        // - Update exitsten Wert im current "USBDeviceList"
        public void UpdateEqualDevicesWith(USBDeviceList obj)
        {
            if (obj != null)
            {
                foreach (USBDeviceInfo objInfo in obj)
                {
                    // Every local entry with the same InstanceName gets updated, not just the
                    // first one.
                    foreach (USBDeviceInfo info in this)
                    {
                        if (info.EqualsLevelDevice(objInfo))
                        {
                            // now update information of "info" mit the information of "objInfo"
                            info.updateDataWith(objInfo);
                        }
                    }
                }
            }
        }
        // ("USBDeviceList" ist noch nicht exitiert im current "USBDeviceList")
        // - Add neuen Wert im current "USBDeviceList"
        public void AddUnknowenDevices(USBDeviceList devices)
        {
            bool isExist = true;
            if (devices != null)
            {
                foreach (USBDeviceInfo info in devices)
                {
                    // isExist is reset for each incoming device. It stays true only when no local
                    // entry has the same InstanceName.
                    isExist = true;
                    // Nur hinzufügen, wenn das Device noch nicht in this enthalten ist
                    foreach (USBDeviceInfo localInfo in this)
                    {
                        if (localInfo.EqualsLevelDevice(info))
                        {
                            isExist = false;
                        }
                    }
                    if (isExist)
                    {
                        // Adds the same instance. Later changes made through either list are seen
                        // by both.
                        Add(info);
                    }
                }
            }
        }
    }
    public enum ICheckDevice { T1, T3, T4}
    /// <summary>
    /// One detected device. Identity comes from InstanceName, and the user-entered details are
    /// merged in through updateDataWith.
    /// </summary>
    public class USBDeviceInfo
    {
        public USBDeviceInfo() { }
        public USBDeviceInfo(FTDI.FT_DEVICE_INFO_NODE ftdiNode)
        {
            // For example, ID 1234 and serial "A1" give "1234\A1".
            InstanceName = ftdiNode.ID + "\\" + ftdiNode.SerialNumber;
            ChipSerialNumber = ftdiNode.SerialNumber;
            // A device without a chip serial gets an empty PortName, and needUserUpdate never asks
            // the user about it.
            if (ChipSerialNumber.Equals("")) PortName = "";
            else PortName = "USB";
            // New entries stay hidden until updateDataWith has merged user data into them.
            Viewable = false;
            DeviceType = ICheckDevice.T3;
        }
        public USBDeviceInfo(string instanceName, string portName, string chipSerialNumber, bool active)
        {
            InstanceName = instanceName;
            PortName = portName;
            Active = active;
            ChipSerialNumber = chipSerialNumber;
            Viewable = false;
            DeviceType = ICheckDevice.T3;
        }

        public USBDeviceInfo(string instanceName, string chipSerialNumber, string storageName)
        {
            InstanceName = instanceName;
            ChipSerialNumber = chipSerialNumber;
            StorageName = storageName;
            Viewable = false;
            // Only this constructor produces T4. The other two produce T3.
            DeviceType = ICheckDevice.T4;
        }
        public string InstanceName { get; set; }
        public string PortName { get; set; }
        public bool Active { get; set; }
        public string ChipSerialNumber { get; set; }
        public string DeviceSerialNumber { get; set; }
        public string DeviceName { get; set; }
        public string StorageName { get; set; }
        public string SoftwareVersion { get; set; }
        public string Operator { get; set; }
        public bool Viewable { get; set; }
        public ICheckDevice DeviceType { get; set; }
        public ICheckMeasureType MeasureType { get; set; }
        public string Display { get; set; }
        // Schauen ob dieses "USBDeviceInfo" dem "USBDeviceInfo" gleicht ("InstanceName" und "PortName" sollen gleich sein)
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (obj.GetType().ToString() == "System.DBNull") return false;
            else if (InstanceName.Equals(((USBDeviceInfo)obj).InstanceName) && string.Equals(PortName, ((USBDeviceInfo)obj).PortName))
            {
                return true;
            }
            return false;
        }
        // Schauen ob dieses "USBDeviceInfo" dem "USBDeviceInfo" gleicht ("InstanceName" und "PortName" sollen gleich sein)
        public bool EqualsLevelObject(object obj)
        {
            return this.Equals(obj);
        }
        // Schauen ob dieses "USBDeviceInfo" dem "USBDeviceInfo" gleicht ("nur InstanceName" soll gleich sein)
        public bool EqualsLevelDevice(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (InstanceName.Equals(((USBDeviceInfo)obj).InstanceName))
            {
                return true;
            }
            return false;
        }
        // Schauen ob dieses "USBDeviceInfo" dem "USBDeviceInfo" gleicht ("nur ChipSerialNumber" soll gleich sein)
        public bool EqualsSerialDevice(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (ChipSerialNumber.Equals(((USBDeviceInfo)obj).ChipSerialNumber))
            {
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            // Built from InstanceName alone, which Equals compares, so equal entries hash alike.
            // Throws if InstanceName is null.
            return this.InstanceName.GetHashCode();
        }
        // Update current "USBDeviceInfo" need information from source "obj"('DeviceSerialNumber',...)
        public void updateDataWith(USBDeviceInfo obj)
        {
            if (obj != null)
            {
                // Null fields in the source keep the current value. Empty strings still overwrite
                // it.
                if (obj.DeviceSerialNumber != null)
                {
                    DeviceSerialNumber = obj.DeviceSerialNumber;
                }
                if (obj.DeviceName != null)
                {
                    DeviceName = obj.DeviceName;
                }
                if (obj.SoftwareVersion != null)
                {
                    SoftwareVersion = obj.SoftwareVersion;
                }
                if (obj.Operator != null)
                {
                    Operator = obj.Operator;
                }

                // Always copied. A source that never set it carries IRON, the default value 0.
                MeasureType = obj.MeasureType;

                Viewable = true;
                // For example: "Dev, Op, ZINK -> 123". Null parts show up as empty text.
                Display = DeviceName + ", " + Operator + ", " + MeasureType + " -> " + DeviceSerialNumber;
            }
        }
    }
}
