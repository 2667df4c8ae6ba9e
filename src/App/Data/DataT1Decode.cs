/*
 * Splits a byte stream into fixed 81-byte records and decodes each one into a MeasureItem by
 * reading fields at fixed offsets counted from byte 5 of the record. Each record yields four
 * 16-bit blank readings read high byte first, a batch byte and a 16-bit sample number. It also
 * yields a volume byte scaled by 100 and a BCD timestamp. For the listed measure types it also
 * yields a 32-bit float concentration. The items are stored in the static decodedData and also
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalsaTia.App.Data;
using ZalsaTia.App.Devices.USBSerialDevices;

namespace ZalsaTia.App.Data
{
    class DataT1Decode
    {

        public static List<byte> rawData { get; set; }
        /// <summary>
        /// Each Decode call replaces this with a new list, so a reference kept from an earlier call
        /// still points to the old items.
        /// </summary>
        public static List<MeasureItem> decodedData { get; set; }

        public static List<MeasureItem> Decode(List<byte> data, USBDeviceInfo device)
        {
            // The stream length must be a multiple of 81, or GetRange throws on the short final
            // record.
            List<Byte[]> bytes = ChunkData(data, 81);


            decodedData = new List<MeasureItem>();
            // Offsets below are relative to this head, so head + 8 is byte 13 of the record.
            int head = 5;
            List<byte> item;
            MeasureItem measureItem;
            byte[] conv16;
            foreach (byte[] subarray in bytes)
            {
                item = subarray.ToList();
                measureItem = new MeasureItem();
                /*  offset 5   head -> BLANK ->  OD    */
                conv16 = item.GetRange(head + 8, 2).ToArray();
                // Reversing the pair makes BitConverter on a little-endian host read it high byte
                // first, so bytes 0x01 0x2C give 300.
                Array.Reverse(conv16);
                measureItem.blankValue.Add(BitConverter.ToUInt16(conv16, 0).ToString());
                conv16 = item.GetRange(head + 10, 2).ToArray();
                Array.Reverse(conv16);
                measureItem.blankValue.Add(BitConverter.ToUInt16(conv16, 0).ToString());
                conv16 = item.GetRange(head + 12, 2).ToArray();
                Array.Reverse(conv16);
                measureItem.blankValue.Add(BitConverter.ToUInt16(conv16, 0).ToString());
                conv16 = item.GetRange(head + 14, 2).ToArray();
                Array.Reverse(conv16);
                measureItem.blankValue.Add(BitConverter.ToUInt16(conv16, 0).ToString());
                /*  offset 5+42  (Batch)  */
                measureItem.batch = item[head + 42].ToString();
                /*  offset 5+43  (Sample)  */
                conv16 = item.GetRange(head + 43, 2).ToArray();
                Array.Reverse(conv16);
                measureItem.sample = BitConverter.ToUInt16(conv16, 0).ToString();
                /*  offset 5+68  (Size)   */
                measureItem.volume = (item[head + 68] * 100).ToString();
                // The six bytes from head + 2 hold day, month, year, hour, minute and second in
                // BCD.
                conv16 = item.GetRange(head + 2, 6).ToArray();
                measureItem.datetime = bcdToDateTime(conv16).ToString("dd.MM.yy HH:mm:ss");
                // Each listed type reads the same 4-byte float at head + 71 in host byte order,
                // without reversing. Any other type leaves concentration unset.
                switch (device.MeasureType)
                {
                    case ICheckMeasureType.AQUA:
                        conv16 = item.GetRange(head + 71, 4).ToArray();
                        measureItem.concentration = BitConverter.ToSingle(conv16, 0).ToString();
                        break;
                    case ICheckMeasureType.IRON:
                        conv16 = item.GetRange(head + 71, 4).ToArray();
                        measureItem.concentration = BitConverter.ToSingle(conv16, 0).ToString();
                        break;
                    case ICheckMeasureType.ZINK:
                        conv16 = item.GetRange(head + 71, 4).ToArray();
                        measureItem.concentration = BitConverter.ToSingle(conv16, 0).ToString();
                        break;
                    case ICheckMeasureType.EGG:
                        conv16 = item.GetRange(head + 71, 4).ToArray();
                        measureItem.concentration = BitConverter.ToSingle(conv16, 0).ToString();
                        break;
                    case ICheckMeasureType.FLUORO:
                        conv16 = item.GetRange(head + 71, 4).ToArray();
                        measureItem.concentration = BitConverter.ToSingle(conv16, 0).ToString();
                        break;
                    case ICheckMeasureType.CHROMA:
                        conv16 = item.GetRange(head + 71, 4).ToArray();
                        measureItem.concentration = BitConverter.ToSingle(conv16, 0).ToString();
                        break;
                    case ICheckMeasureType.CAROTENE:
                        conv16 = item.GetRange(head + 71, 4).ToArray();
                        measureItem.concentration = BitConverter.ToSingle(conv16, 0).ToString();
                        break;
                }
                decodedData.Add(measureItem);


            }
            return decodedData;
        }


        private static List<Byte[]> ChunkData(List<byte> data, int bytes)
        {
            List<byte[]> result = new List<byte[]>();
            for (int i = 0; i < data.Count; i += bytes)
            {
                result.Add(data.GetRange(i, bytes).ToArray());
            }
            return result;
        }

        /// <summary>
        /// Splits one BCD byte into its high and low nibbles: 0x25 gives 2 and 5, so the result is
        /// 2 * 10 + 5 = 25.
        /// </summary>
        private static short bcdToShort(byte buffer)
        {
            byte hi = 0xF0;
            byte loResult;
            byte hiResult;
            short result;
            loResult = (byte)(buffer & ~hi);
            hiResult = (byte)(buffer >> 4);
            result = (short)((hiResult * 10) + loResult);

            return result;
        }

        /// <summary>
        /// The year byte is a two-digit value added to 2000, so 0x15 gives 2015. Decoded fields out
        /// of range make the DateTime constructor throw.
        /// </summary>
        private static DateTime bcdToDateTime(byte[] buffer)
        {

            return new DateTime(bcdToShort(buffer[2]) + 2000, bcdToShort(buffer[1]), bcdToShort(buffer[0]), bcdToShort(buffer[3]), bcdToShort(buffer[4]), bcdToShort(buffer[5]));
        }

    }


}
