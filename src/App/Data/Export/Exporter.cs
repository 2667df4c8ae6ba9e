using OfficeOpenXml;
using PdfSharpCore;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZalsaTia.App.Data.Export
{
    /// <summary>
    /// Writes one transfer as xlsx, csv or pdf: the device line, then the column header and one
    /// row per measurement. A transfer without measurements gives the device line only.
    /// </summary>
    public static class Exporter
    {
        #region privates
        /// <summary>
        /// MeasureItem columns in their declared order, up to substance.
        /// </summary>
        private static readonly string[] _columns = { "matrix", "datetime", "batch", "sample", "volume", "blankValue", "rawValue", "concentration", "temperature", "qualityControl", "substance" };
        private const string _fontFamily = "DejaVu Sans";
        private const double _margin = 30;
        private const double _cellPadding = 6;

        /// <summary>
        /// measure type, device serial, device name, operator, transfer date
        /// </summary>
        private static string[] deviceLine(DataItem item)
        {
            return new string[] {
                "" + item.Device.MeasureType,
                "" + item.Device.DeviceSerialNumber,
                "" + item.Device.DeviceName,
                "" + item.Device.Operator,
                item.Datetime.ToString() };
        }
        /// <summary>
        /// Header line followed by one line per measurement; empty when the transfer has none.
        /// </summary>
        private static List<string[]> tableLines(DataItem item)
        {
            List<string[]> lines = new List<string[]>();
            foreach (MeasureItem m in Data.DeSerializeMeasurementStatic(item))
            {
                lines.Add(new string[] { m.matrix, m.datetime, m.batch, m.sample, m.volume,
                    String.Join(" ", m.blankValue), String.Join(" ", m.rawValue),
                    m.concentration, m.temperature, m.qualityControl, m.substance });
            }
            if (lines.Count > 0)
                lines.Insert(0, _columns);
            return lines;
        }
        /// <summary>
        /// Quotes a field that holds the separator, a quote or a line break.
        /// </summary>
        private static string csvField(string value)
        {
            if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
        #endregion

        #region public methodes
        /// <summary>
        /// One sheet: device line in row 1, bold header in row 2, measurements below.
        /// </summary>
        public static void exportXLSX(DataItem item, string location)
        {
            List<string[]> lines = tableLines(item);
            lines.Insert(0, deviceLine(item));
            using (ExcelPackage package = new ExcelPackage())
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Measurement");
                for (int row = 0; row < lines.Count; row++)
                {
                    for (int col = 0; col < lines[row].Length; col++)
                    {
                        sheet.Cells[row + 1, col + 1].Value = lines[row][col];
                    }
                }
                if (lines.Count > 1)
                    sheet.Cells[2, 1, 2, _columns.Length].Style.Font.Bold = true;
                package.SaveAs(new FileInfo(location));
            }
        }
        /// <summary>
        /// Comma separated: device line, header, measurements.
        /// </summary>
        public static void ExportCSV(DataItem item, string location)
        {
            List<string[]> lines = tableLines(item);
            lines.Insert(0, deviceLine(item));
            File.WriteAllLines(location, lines.Select(line => String.Join(",", line.Select(csvField))));
        }
        /// <summary>
        /// Landscape A4 pages: device line, bold header, one table row per measurement, columns as
        /// wide as their widest text. Rows that do not fit continue on a new page.
        /// </summary>
        public static void exportPDF(DataItem item, string location)
        {
            List<string[]> lines = tableLines(item);
            XFont font = new XFont(_fontFamily, 8, XFontStyle.Regular);
            XFont bold = new XFont(_fontFamily, 8, XFontStyle.Bold);
            PdfDocument document = new PdfDocument();
            PdfPage page = document.AddPage();
            page.Size = PageSize.A4;
            page.Orientation = PageOrientation.Landscape;
            XGraphics gfx = XGraphics.FromPdfPage(page);
            double rowHeight = gfx.MeasureString("Xg", font).Height + 2;

            double[] widths = new double[_columns.Length];
            foreach (string[] line in lines)
            {
                for (int col = 0; col < line.Length; col++)
                {
                    widths[col] = Math.Max(widths[col], gfx.MeasureString(line[col], bold).Width + _cellPadding);
                }
            }

            double y = _margin;
            gfx.DrawString(String.Join(" | ", deviceLine(item)), font, XBrushes.Black, _margin, y, XStringFormats.TopLeft);
            y += 2 * rowHeight;
            for (int row = 0; row < lines.Count; row++)
            {
                if (y + rowHeight > page.Height.Point - _margin)
                {
                    gfx.Dispose();
                    page = document.AddPage();
                    page.Size = PageSize.A4;
                    page.Orientation = PageOrientation.Landscape;
                    gfx = XGraphics.FromPdfPage(page);
                    y = _margin;
                }
                double x = _margin;
                for (int col = 0; col < lines[row].Length; col++)
                {
                    gfx.DrawString(lines[row][col], row == 0 ? bold : font, XBrushes.Black, x, y, XStringFormats.TopLeft);
                    x += widths[col];
                }
                y += rowHeight;
            }
            gfx.Dispose();
            document.Save(location);
        }
        #endregion
    }
}
