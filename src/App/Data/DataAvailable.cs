/*
 * Declares delegate signatures for data events, passing a received MeasureItem list, a DataItem
 * with its USBDeviceInfo, or a DataItem list.
 */
using System.Collections.Generic;
using ZalsaTia.App.Devices.USBSerialDevices;
using System.Windows.Forms;

namespace ZalsaTia.App.Data
{
    public delegate void EVENT_TC_DataReciveEnded(List<MeasureItem> data);
    public delegate void EVENT_Data_TransmissionCompleted(DataItem data, USBDeviceInfo device);
    public delegate void EVENT_Data_dataListChanged(List<DataItem> dataList);

}
