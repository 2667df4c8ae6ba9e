using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZalsaTia.App.Data;
using ZalsaTia.App.Devices.USBSerialDevices;

namespace ZalsaTia.App.Data
{
    class DataT3Decode
    {
        /// <summary>
        /// Parses a comma-separated text export. The first line must be the header, and it decides
        /// which column feeds which field.
        /// </summary>
        public static List<MeasureItem> Decode(List<byte> data, USBDeviceInfo device)
        {
            List<MeasureItem> items = new List<MeasureItem>();
            /* Mapping of data-header*/
            MeasureItemMap map = new MeasureItemMap();

            /* Split the whole stream of bytes into meassure-line-array */
            List<Byte[]> lines = ChunkData(data, 0x0A);

            List<List<string>> strLines = new List<List<string>>();
            /* For each line split into item-array */
            foreach (byte[] line in lines)
            {
                List<Byte[]> fieldBytes = ChunkData(line.ToList(), (Byte)',');
                List<string> fields = ByteListToStringList(fieldBytes);
                strLines.Add(fields);
            }

            /* First line has to be the data-header */
            try {
                map.Analyze(strLines[0]);
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
            // The header row is removed so that MapList sees only data rows.
            strLines.RemoveAt(0);

            items = map.MapList(strLines);
              
            return items;
        }

        private static List<Byte[]> ChunkData(List<byte> data, byte sign)
        {
            List<byte[]> result = new List<byte[]>();
            int start = 0;
            for (int i = 0; i < data.Count; i++)
            {
                if (data[i] == sign)
                {
                    result.Add(data.GetRange(start, i - start).ToArray());
                    start = i + 1;
                }
            }
            // A separator at the end leaves an empty last chunk, such as an empty last field.
            if (data.Count > 0)
            {
                result.Add(data.GetRange(start, data.Count - start).ToArray());
            }

            return result;
        }

        private static List<string> ByteListToStringList(List<byte[]> data)
        {
            List<string> result = new List<string>();
            foreach (byte[] item in data)
            { 
                /* Offset? */
                if(item.Length >= 1 && item[0] == 0x20)
                    result.Add(ByteArrayToString(item).Substring(1));
                else
                    result.Add(ByteArrayToString(item));
            }
                
            return result;
        }
        private static string ByteArrayToString(byte[] arr)
        {
            // ASCII decoding turns bytes above 0x7F into '?'. The CR of a CR LF line end is not
            // part of the last field.
            ASCIIEncoding enc = new ASCIIEncoding();
            return enc.GetString(arr).TrimEnd('\r');
        }
    }
}
