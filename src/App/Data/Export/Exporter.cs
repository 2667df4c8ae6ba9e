using System;

namespace ZalsaTia.App.Data.Export
{
    // PLACEHOLDER so the skeleton compiles; the xlsx / csv / pdf exporter replaces it.
    public static class Exporter
    {
        public static void exportXLSX(DataItem item, string location) { throw new NotImplementedException(); }
        public static void ExportCSV(DataItem item, string location) { throw new NotImplementedException(); }
        public static void exportPDF(DataItem item, string location) { throw new NotImplementedException(); }
    }
}
