/*
 * Makes a transfer by feeding T3 text byte by byte into Data, seeds config.xml and opens the main
 * window. The controller's single listed DataItem is then exported as Excel, CSV and PDF, and the
 * files are read back. Each export starts with a device line (measure type, serial, device name,
 * operator, transfer time), followed by a caption row and one row per measurement. Another test
 * refreshes the documents list twice and checks that it keeps one row per transfer and that the
 * selected row maps back to its DataItem.
 */
using OfficeOpenXml;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using ZalsaTia.App.Data;
using ZalsaTia.App;
using ZalsaTia.App.Devices.USBSerialDevices;
using ZalsaTia.View;

namespace ZalsaTia.Tests
{
    /// <summary>
    /// The three exports of one transfer. The transfer is made the way the program makes it: bytes
    /// fed to Data, which decodes them, stores the measurements and lists the DataItem.
    /// </summary>
    public class ExporterTests
    {
        /// <summary>
        /// The header has thirteen captions. Blank and Raw each appear twice, and the exports join
        /// the two values with a space, as in "12 13".
        /// </summary>
        const string Header = "Date,Sample,Batch,Volume,Blank,Blank,Raw,Raw,Result,Temp,QC,Substance,Matrix\r\n";
        const string Rows =
            "01.02.24 10:00:00,1,7,100,12,13,400,410,15.5,22.1,ok,Iodine,salt\r\n" +
            "01.02.24 10:05:00,2,7,100,11,14,420,415,16.0,22.3,ok,Iodine,salt\r\n";

        /// <summary>
        /// Sends a T3 text through Data and returns the DataItem the documents list gets.
        /// </summary>
        static DataItem Transfer(string text, out string folder)
        {
            folder = TestEnv.NewDataFolder();
            DataItem item = Transfer(new Data(), "SN-42", text);
            // config.xml is seeded so that the window ThroughApp opens starts with accepted terms
            // and account data.
            AppHarness.SeedConfig(folder);
            return item;
        }

        static DataItem Transfer(Data data, string serial, string text)
        {
            // The operator contains a comma, so the CSV export must quote that field.
            USBDeviceInfo device = new USBDeviceInfo("1234\\A1", "USB", "A1", true)
            {
                DeviceSerialNumber = serial,
                DeviceName = "Lab 1",
                Operator = "Doe, Jane",
                MeasureType = ICheckMeasureType.IODINE
            };
            List<DataItem> listed = null;
            // The handler keeps only the latest list it was given, and Last() is the transfer just
            // made.
            data.event_Data_dataListChanged += list => listed = list;
            // The bytes go in one at a time, and TransmissionEnded with true closes the transfer
            // for this device.
            foreach (byte b in Encoding.ASCII.GetBytes(text))
                data.operation_Data_newDataAvailable(b);
            data.operation_Data_TransmissionEnded(true, device);
            return listed.Last();
        }

        /// <summary>
        /// Exports the way the documents list's buttons do: through AppController, on the item of
        /// its list.
        /// </summary>
        static void ThroughApp(Action<AppController, DataItem> export)
        {
            formMainWindow window = AppHarness.Open();
            try
            {
                AppController app = AppHarness.Get<AppController>(window, "_appController");
                // Single requires the window's controller to list exactly the one transfer.
                export(app, app.getDataItemList().Single());
            }
            finally
            {
                AppHarness.Close(window);
            }
        }

        [Fact]
        public void ExcelExportHoldsDeviceLineHeaderAndRows()
        {
            string folder;
            DataItem item = Transfer(Header + Rows, out folder);
            string file = Path.Combine(folder, "m.xlsx");
            ThroughApp((app, listed) => app.ExportEXCEL(listed, file));

            using (ExcelPackage package = new ExcelPackage(new FileInfo(file)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                // Four rows: the device line, the captions and two measurements.
                Assert.Equal(4, sheet.Dimension.End.Row);
                Assert.Equal(new object[] { "IODINE", "SN-42", "Lab 1", "Doe, Jane", item.Datetime.ToString() },
                    Enumerable.Range(1, 5).Select(c => sheet.Cells[1, c].Value));
                Assert.Equal("matrix", sheet.Cells[2, 1].Value);
                // Substance sits in column 11, so the export puts the T3 columns into its own
                // order, from matrix through substance.
                Assert.Equal("substance", sheet.Cells[2, 11].Value);
                Assert.True(sheet.Cells[2, 1].Style.Font.Bold);
                // Row 4 is the second measurement. The values stay text, so "16.0" keeps its
                // trailing zero.
                Assert.Equal(new object[] { "salt", "01.02.24 10:05:00", "7", "2", "100", "11 14", "420 415", "16.0", "22.3", "ok", "Iodine" },
                    Enumerable.Range(1, 11).Select(c => sheet.Cells[4, c].Value));
            }
        }

        [Fact]
        public void CsvExportHasHeaderAndOneLinePerMeasurement()
        {
            string folder;
            DataItem item = Transfer(Header + Rows, out folder);
            string file = Path.Combine(folder, "m.csv");
            ThroughApp((app, listed) => app.ExportCSV(listed, file));

            string[] lines = File.ReadAllLines(file);
            // Only the operator field is quoted.
            Assert.Equal(new string[] {
                "IODINE,SN-42,Lab 1,\"Doe, Jane\"," + item.Datetime.ToString(),
                "matrix,datetime,batch,sample,volume,blankValue,rawValue,concentration,temperature,qualityControl,substance",
                "salt,01.02.24 10:00:00,7,1,100,12 13,400 410,15.5,22.1,ok,Iodine",
                "salt,01.02.24 10:05:00,7,2,100,11 14,420 415,16.0,22.3,ok,Iodine" }, lines);
        }

        /// <summary>
        /// The upload refreshes the documents list with the list it already shows; each refresh
        /// must leave one row per transfer, newest first, so the clicked row exports its transfer.
        /// </summary>
        [Fact]
        public void RefreshedListKeepsOneRowPerTransferAndExportsTheSelectedOne()
        {
            string folder = TestEnv.NewDataFolder();
            Data data = new Data();
            // Both transfers go into one Data with different serials. The handler from the first
            // call stays subscribed, but each call returns its own Last().
            Transfer(data, "SN-1", Header + Rows);
            Transfer(data, "SN-2", Header + Rows);
            AppHarness.SeedConfig(folder);
            formMainWindow window = AppHarness.Open();
            try
            {
                List<DataItem> dataList = AppHarness.Get<List<DataItem>>(window, "_dataList");
                // Refreshing twice with the list the window already holds must not add rows.
                window.operation_View_DataListChanged(dataList);
                window.operation_View_DataListChanged(dataList);

                ListView list = AppHarness.Get<ListView>(window, "listViewDocuments");
                // Newest first: SN-2 sits on top, and SubItems[1] is the serial column.
                Assert.Equal(new[] { "SN-2", "SN-1" }, list.Items.Cast<ListViewItem>().Select(r => r.SubItems[1].Text));
                list.Items[0].Selected = true;
                // The rows run in reverse list order, so row r maps to dataList[Count - r - 1].
                // With two transfers, row 0 gives index 1, the SN-2 transfer.
                int index = list.Items.Count - list.SelectedIndices[0] - 1;
                string file = Path.Combine(folder, "m.csv");
                AppHarness.Get<AppController>(window, "_appController").ExportCSV(dataList[index], file);
                Assert.StartsWith("IODINE,SN-2,", File.ReadAllLines(file)[0]);
            }
            finally
            {
                AppHarness.Close(window);
            }
        }

        [Fact]
        public void PdfExportIsAPdfWithAPage()
        {
            string folder;
            DataItem item = Transfer(Header + Rows, out folder);
            string file = Path.Combine(folder, "m.pdf");
            ThroughApp((app, listed) => app.ExportPDF(listed, file));

            // Every PDF file starts with the bytes "%PDF".
            Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(file), 0, 4));
            PdfDocument document = PdfReader.Open(file, PdfDocumentOpenMode.Import);
            Assert.Equal(1, document.PageCount);
        }

        [Fact]
        public void EmptyTransferExportsTheDeviceLineOnly()
        {
            string folder;
            // Only the header is sent, so the transfer holds no measurements.
            DataItem item = Transfer(Header, out folder);
            ThroughApp((app, listed) =>
            {
                app.ExportEXCEL(listed, Path.Combine(folder, "m.xlsx"));
                app.ExportCSV(listed, Path.Combine(folder, "m.csv"));
                app.ExportPDF(listed, Path.Combine(folder, "m.pdf"));
            });

            using (ExcelPackage package = new ExcelPackage(new FileInfo(Path.Combine(folder, "m.xlsx"))))
                Assert.Equal(1, package.Workbook.Worksheets[1].Dimension.End.Row);
            Assert.Single(File.ReadAllLines(Path.Combine(folder, "m.csv")));
            Assert.Equal(1, PdfReader.Open(Path.Combine(folder, "m.pdf"), PdfDocumentOpenMode.Import).PageCount);
        }
    }
}
