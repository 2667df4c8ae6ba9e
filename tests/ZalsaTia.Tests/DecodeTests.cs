/*
 * Builds byte lists by hand and runs them through DataT3Decode and DataT1Decode, checking the
 * MeasureItem fields that come out. T3 input is comma-separated text whose header row decides
 * which field each column fills. T1 input is a run of fixed 81-byte binary records built by
 * T1Record. Each decode gets a fresh USBDeviceInfo, and only the T1 tests set MeasureType, which
 * decides whether a concentration is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;
using ZalsaTia.App.Data;
using ZalsaTia.App.Devices.USBSerialDevices;

namespace ZalsaTia.Tests
{
    /// <summary>
    /// The decode rules that the data transfer rests on.
    /// </summary>
    public class DecodeTests
    {
        [Fact]
        public void T3HeaderMapsCaptionsCaseInsensitivelyAndSkipsRowsOfAnotherLength()
        {
            // The captions are capitalised while the MeasureItem fields are lower case. The two
            // Blank columns both feed blankValue, and LED feeds rawValue. The second row has 4
            // fields against 10 captions, so it must yield no item.
            string text = "Matrix,Date,Batch,Sample,Blank,Blank,LED,Iron,Temp,QC\r\n" +
                          "Blood, 01.02.24 10:00:00,7,3,11,12,900,4.5,21,ok\r\n" +
                          "Blood,02.02.24 11:00:00,8,4\r\n";
            List<MeasureItem> items = DataT3Decode.Decode(Encoding.ASCII.GetBytes(text).ToList(), new USBDeviceInfo());

            // Single proves that the short row was dropped, not padded.
            MeasureItem item = Assert.Single(items);
            Assert.Equal("Blood", item.matrix);
            // The leading space of the date field is expected to be trimmed away.
            Assert.Equal("01.02.24 10:00:00", item.datetime);
            Assert.Equal("7", item.batch);
            Assert.Equal("3", item.sample);
            // Both Blank values are kept, in header order.
            Assert.Equal(new[] { "11", "12" }, item.blankValue);
            Assert.Equal(new[] { "900" }, item.rawValue);
            Assert.Equal("4.5", item.concentration);
            Assert.Equal("21", item.temperature);
            Assert.Equal("ok", item.qualityControl);
        }

        /// <summary>
        /// Line feeds alone end a line, an empty field keeps its column, and a first row shorter
        /// than the header is skipped, not mapped.
        /// </summary>
        [Fact]
        public void T3ReadsEmptyFieldsAndLfLinesAndSkipsRowsShorterThanTheHeader()
        {
            // The header has 5 columns. "01.02.24 09:00:00,1" has 2 fields and is skipped, and the
            // empty line gives nothing. ",,4.5" must leave matrix empty instead of shifting 4.5
            // into it, and the trailing comma gives an empty Iron.
            string text = "Date,Batch,Sample,Matrix,Iron\n" +
                          "01.02.24 09:00:00,1\n" +
                          "\n" +
                          "01.02.24 10:00:00,1,2,,4.5\n" +
                          "01.02.24 11:00:00,1,3,Urine,\n" +
                          "01.02.24 12:00:00,1,4,Urine,5.0";
            List<MeasureItem> items = DataT3Decode.Decode(Encoding.ASCII.GetBytes(text).ToList(), new USBDeviceInfo());

            // Three rows survive, with samples 2, 3 and 4.
            Assert.Equal(new[] { "2", "3", "4" }, items.Select(i => i.sample));
            Assert.Equal(new[] { "", "Urine", "Urine" }, items.Select(i => i.matrix));
            Assert.Equal(new[] { "4.5", "", "5.0" }, items.Select(i => i.concentration));
        }

        [Fact]
        public void T3WithoutDataGivesNull()
        {
            // With no bytes at all the decoder returns null, not an empty list.
            Assert.Null(DataT3Decode.Decode(new List<byte>(), new USBDeviceInfo()));
        }

        [Fact]
        public void T1RecordDecodesBcdDateAndBigEndianValues()
        {
            USBDeviceInfo device = new USBDeviceInfo() { MeasureType = ICheckMeasureType.IRON };
            // The date bytes are BCD, so 0x15 0x03 0x24 0x13 0x45 0x59 reads as "15.03.24
            // 13:45:59". The second record follows directly, so records are read back to back at
            // 81-byte steps.
            List<byte> bytes = T1Record(0x15, 0x03, 0x24, 0x13, 0x45, 0x59, 300, 4.25f);
            bytes.AddRange(T1Record(0x01, 0x12, 0x23, 0x08, 0x00, 0x00, 1, 0f));

            List<MeasureItem> items = DataT1Decode.Decode(bytes, device);

            Assert.Equal(2, items.Count);
            Assert.Equal("15.03.24 13:45:59", items[0].datetime);
            // A blank of 300 makes four blanks, 300 to 303.
            Assert.Equal(new[] { "300", "301", "302", "303" }, items[0].blankValue);
            Assert.Equal("9", items[0].batch);
            // Sample bytes 0x01 0x02 read big-endian give 0x0102 = 258. A size byte of 5 is
            // expected to read as volume "500".
            Assert.Equal("258", items[0].sample);
            Assert.Equal("500", items[0].volume);
            // The float's own ToString is the expected text, so the check follows the current
            // culture's decimal separator.
            Assert.Equal(4.25f.ToString(), items[0].concentration);
            Assert.Equal("01.12.23 08:00:00", items[1].datetime);
        }

        [Fact]
        public void T1ConcentrationOnlyForTheListedMeasureTypes()
        {
            // The record carries 4.25f, yet an IODINE device must leave concentration empty, while
            // IRON above reads it.
            USBDeviceInfo device = new USBDeviceInfo() { MeasureType = ICheckMeasureType.IODINE };
            MeasureItem item = Assert.Single(DataT1Decode.Decode(T1Record(0x15, 0x03, 0x24, 0, 0, 0, 1, 4.25f), device));
            Assert.Equal("", item.concentration);
        }

        /// <summary>
        /// One 81-byte T1 record: 5 head bytes, BCD date at +2, blanks (big-endian) at +8..+15,
        /// batch at +42, sample (big-endian) at +43, size at +68, float at +71.
        /// </summary>
        internal static List<byte> T1Record(byte day, byte month, byte year, byte hour, byte minute, byte second, ushort blank, float concentration)
        {
            // The five head bytes stay zero, and every offset below counts from the end of the
            // head.
            byte[] r = new byte[81];
            const int head = 5;
            r[head + 2] = day; r[head + 3] = month; r[head + 4] = year;
            r[head + 5] = hour; r[head + 6] = minute; r[head + 7] = second;
            for (int i = 0; i < 4; i++)
            {
                // High byte first: for blank 300 (0x012C) the first pair is 0x01, 0x2C.
                r[head + 8 + 2 * i] = (byte)((blank + i) >> 8);
                r[head + 9 + 2 * i] = (byte)(blank + i);
            }
            r[head + 42] = 9;
            r[head + 43] = 0x01; r[head + 44] = 0x02;
            r[head + 68] = 5;
            // BitConverter writes the float in the platform's byte order, unlike the big-endian
            // blanks and sample.
            BitConverter.GetBytes(concentration).CopyTo(r, head + 71);
            return r.ToList();
        }
    }
}
