/*
 * Two plain records: DataItem indexes one stored transfer by its device, time and measurement
 * file, and MeasureItem holds one decoded measurement as text fields. Both are written and read by
 * XmlSerializer, which relies on their public parameterless constructors and read-write
 * properties.
 */
using ZalsaTia.App.Devices.USBSerialDevices;
using System;
using System.Collections.Generic;

namespace ZalsaTia.App.Data
{
    public class DataItem
    {
        #region privates
        #endregion

        #region propertys
        /// <summary>
        /// Flag if data is already sended to Server
        /// </summary>
        public bool Sended { get; set; }
        /// <summary>
        /// The Datetime of Transmission
        /// </summary>
        public DateTime Datetime { get; set; }
        /// <summary>
        /// Davice Information of th sender
        /// </summary>
        public USBDeviceInfo Device { get; set; }
        /// <summary>
        /// Filepath to the files 
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// count of measure events
        /// </summary>
        public int MeasureCount { get; set; }
        /// <summary>
        /// presentable string
        /// </summary>
        public string Display
        {
            // The text is rebuilt from Device and Datetime on each read, so Device must not be
            // null when this is read.
            get
            {
                return Device.Display + " --> " + Datetime.ToString();
            }
            // The empty setter makes this a read-write property for XmlSerializer, so Display is
            // written to the file, and any value read back is dropped.
            set
            {

            }
        }
        #endregion
        /// <summary>
        /// Instanctiate a nnew DataItem
        /// </summary>
        public DataItem()
        {
            // Starts at DateTime.MinValue until a transfer sets it.
            Datetime = new DateTime();
            Device = new USBDeviceInfo();
            FileName = string.Empty;
            Sended = false;
            // -1 marks a count that was never set; Data.SerializeData leaves it unchanged.
            MeasureCount = -1;
        }
    }
    //MeasureItem
    public class MeasureItem
    {
        public string matrix { get; set; }
        public string datetime{ get; set; }		
        public string batch{ get; set; }			
        public string sample{ get; set; }			
        public string volume{ get; set; }			
        public List<string> blankValue{ get; set; }		
        public List<string> rawValue{ get; set; }			
        public string concentration{ get; set; }	
        public string temperature{ get; set; }	
        public string qualityControl{ get; set; }
        public string substance { get; set; }
        public string seed { get; set; }
        public List<string> hash { get; set; }

        /// <summary>
        /// Every string and every list starts empty, so code reading an item built here meets no
        /// null fields.
        /// </summary>
        public MeasureItem()
        {
            datetime = string.Empty;
            matrix = string.Empty;
            batch = string.Empty;
            sample = string.Empty;
            volume = string.Empty;
            blankValue = new List<string>();
            rawValue = new List<string>();
            concentration = string.Empty;
            temperature = string.Empty;
            qualityControl = string.Empty;
            substance = string.Empty;
            seed = string.Empty;
            hash = new List<string>();

        }
    }
}
