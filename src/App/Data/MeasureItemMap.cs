/*
 * Maps rows of text fields onto MeasureItem objects by finding each field's column in a header
 * row. Analyze must run first, on the header: it stores the column count and compares every
 * caption, case-insensitively, with each field's list of accepted names. It records one index per
 * single-valued field and every matching index for blank and raw values. MapItem copies the values
 * at those indexes into a new item, skipping fields whose index stayed -1. MapList applies MapItem
 * to each row whose field count equals the header's.
 */
using ZalsaTia.App.Data;
using ZalsaTia.App.Devices.USBSerialDevices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalsaTia.App.Data
{
    public class MeasureItemMap
    {
        /// <summary>
        /// Each list holds the captions accepted for one MeasureItem field. Both sides are lowered
        /// before comparing, so the mixed case of entries such as LED or Zink has no effect.
        /// </summary>
        public List<string> matrix { get; set; }
        public List<string> datetime { get; set; }
        public List<string> batch { get; set; }
        public List<string> sample { get; set; }
        public List<string> volume { get; set; }
        public List<string> blankValue { get; set; }
        public List<string> rawValue { get; set; }
        public List<string> concentration { get; set; }
        public List<string> temperature { get; set; }
        public List<string> qualityControl { get; set; }

        public List<string> substance { get; set; }

        /// <summary>
        /// Column indexes set by Analyze, where -1 means no caption matched and MapItem leaves that
        /// field unset.
        /// </summary>
        public int matrixPos { get; set; }
        public int datetimePos { get; set; }
        public int batchPos { get; set; }
        public int samplePos { get; set; }
        public int volumePos { get; set; }
        /// <summary>
        /// Blank and raw readings can span several columns, so every matching index is kept, in
        /// header order.
        /// </summary>
        public List<int> blankValuePos { get; set; }
        public List<int> rawValuePos { get; set; }
        public int concentrationPos { get; set; }
        public int temperaturePos { get; set; }
        public int qualityControlPos { get; set; }

        public int substancePos { get; set; }
        /// <summary>
        /// The number of header captions; a data row must have as many fields.
        /// </summary>
        public int columnCount { get; set; }

        public MeasureItemMap()
        {  /* Initializing possible caption names */
            matrix = new List<string>() { "matrix" };
            datetime = new List<string>() { "date", "datetime", "time" };
            batch = new List<string>() { "batch" };
            sample = new List<string>() { "sample" };
            volume = new List<string>() { "size", "volume" };
            blankValue = new List<string>() { "blank" };
            rawValue = new List<string>() { "LED","ledvalue", "raw" };
            concentration = new List<string>() { "concentration", "result", "value", "iodine", "Zink", "Fluoro", "iron", "oil", "retinol" ,"zinc"};
            temperature = new List<string>() { "t", "temperatur", "temp", "temperature" };
            qualityControl = new List<string>() { "QK", "QC", "quality" };
            substance = new List<string>() { "substance" };


            // These sentinels must be in place before Analyze, because it writes a position only
            // when a caption matches.
            datetimePos = -1;
            matrixPos = -1;
            batchPos = -1;
            samplePos = -1;
            volumePos = -1;
            blankValuePos = new List<int>();
            rawValuePos = new List<int>();
            concentrationPos = -1;
            temperaturePos = -1;
            qualityControlPos = -1;
            substancePos = -1;
        }
        public void Analyze(List<string> data)
        {
            // Kept so MapList can skip rows whose field count differs from the header's.
            columnCount = data.Count;
            // Captions must match a name whole, so a caption carrying extra text matches no list
            // and its column is ignored.
            for (int i = 0; i < data.Count; i++)
            {
                foreach (string name in matrix)
                {
                    if (data[i].ToLower().Equals(name.ToLower()))
                    {
                        matrixPos = i;
                    }
                }
            }

            // As i rises, a later matching column overwrites an earlier one, so a header of date,
            // time sets datetimePos to the index of the time column.
            for (int i = 0; i < data.Count; i++)
            {
                foreach (string name in datetime)
                {
                    if (data[i].ToLower().Equals(name.ToLower()))
                    {
                        datetimePos = i;                        
                    }
                }
            }           
            
            for (int i = 0; i < data.Count; i++)
            {
                foreach (string name in batch)
                {
                    if (data[i].ToLower().Equals(name.ToLower()))
                    {
                        batchPos = i;               
                    }
                }
            }
            for (int i = 0; i < data.Count; i++)
            {
                foreach (string name in sample)
                {
                    if (data[i].ToLower().Equals(name.ToLower()))
                    {
                        samplePos = i;                        
                    }
                }
            }
            for (int i = 0; i < data.Count; i++)
            {
                foreach (string name in volume)
                {
                    if (data[i].ToLower().Equals(name.ToLower()))
                    {
                        volumePos = i;                        
                    }
                }
            }
            // With many accepted names, a header holding both result and iodine columns ends with
            // the index of whichever comes later.
            for (int i = 0; i < data.Count; i++)
            {
                foreach (string name in concentration)
                {
                    if (data[i].ToLower().Equals(name.ToLower()))
                    {
                        concentrationPos = i;                        
                    }
                }
            }
            for (int i = 0; i < data.Count; i++)
            {
                foreach (string name in temperature)
                {
                    if (data[i].ToLower().Equals(name.ToLower()))
                    {
                        temperaturePos = i;                        
                    }
                }
            }            

            for (int i = 0; i < data.Count; i++)
            {
                foreach (string name in qualityControl)
                {
                    if (data[i].ToLower().Equals(name.ToLower()))
                    {
                        qualityControlPos = i;                        
                    }
                }
            }
            for (int i = 0; i < data.Count; i++)
            {
                foreach (string name in substance)
                {
                    if (data[i].ToLower().Equals(name.ToLower()))
                    {
                        substancePos = i;                        
                    }
                }
            }           
            // Unlike the single fields, every column captioned blank is added, so a header with
            // three blank columns gives three blank values per item.
            for (int i = 0; i < data.Count; i++)
            {
                foreach(string name in blankValue)
                {
                    if (data[i].ToLower().Equals(name.ToLower()))
                    {
                        blankValuePos.Add(i);
                    }
                }
            }
            // Columns captioned raw, led or ledvalue all count, in column order. The names in this
            // list differ, so each column is added at most once.
            for (int i = 0; i < data.Count; i++)
            {
                foreach (string name in rawValue)
                {
                    if (data[i].ToLower().Equals(name.ToLower()))
                    {
                        rawValuePos.Add(i);
                    }
                }
            }

        }

        /// <summary>
        /// Every recorded index must lie inside data. MapList ensures this by passing only rows
        /// with columnCount fields, and each index is below that count.
        /// </summary>
        public MeasureItem MapItem(List<string> data)
        {
            MeasureItem item = new MeasureItem();
            if (matrixPos > -1)
            {
                item.matrix = data[matrixPos];
            }
            if (batchPos > -1)
            {
                item.batch = data[batchPos];
            }
            if (concentrationPos > -1)
            {
                item.concentration = data[concentrationPos];
            }
            if (datetimePos > -1)
            {
                item.datetime = data[datetimePos];
            }
            if (qualityControlPos > -1) 
            {
                item.qualityControl = data[qualityControlPos];
            }           
            if (samplePos > -1)
            {
                item.sample = data[samplePos];
            }
            if (substancePos > -1)
            {
                item.substance = data[substancePos];
            }
            if (temperaturePos > -1)
            {
                item.temperature = data[temperaturePos];
            }
            if (volumePos > -1)
            {
                item.volume = data[volumePos];
            }
            // Raw and blank values are appended to the item's lists in the order their columns
            // appear in the header.
            foreach (int pos in rawValuePos)
            {
                item.rawValue.Add(data[pos]);
            }
            foreach(int pos in blankValuePos)
            {
                item.blankValue.Add(data[pos]);
            }

            return item;
        }

        /// <summary>
        /// The header has already been removed, so data holds only data rows. Each row must have
        /// as many fields as the header had captions. Rows of another length, such as a trailing
        /// partial line, are skipped.
        /// </summary>
        public List<MeasureItem> MapList(List<List<string>> data)
        {
            List<MeasureItem> result = new List<MeasureItem>();
            foreach(List<string> line in data)
            {
                // An empty line, such as one after a final line feed, splits into zero fields and
                // is skipped here.
                if (line.Count == columnCount)
                {
                    result.Add(MapItem(line));
                }   
            }
            return result;
        }
    }
}
