/*
 * Describes an available update: an app name, a three-part version, download strings and a hash
 * tagged with its algorithm. VersionNumber supplies the ordering for comparing versions part by
 * part.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ZalsaTia.App.Update
{
    public class HashCode
    {
        public HashVersion Version;
        public string Hash;
        /// <summary>
        /// Values are set explicitly, so reordering the members does not change their numbers.
        /// </summary>
        public enum HashVersion
        { 
            MurMur=0,
            Sha1=1,
            Sha256=2,
            Sha512=3,
            MD5=4,
            CRC=5
        }
    }

    public class VersionNumber
    {
        public UInt32 Major { get; set; }
        public UInt32 Minor { get; set; }
        public UInt32 Smallest { get; set; }
        public override string ToString()
        {
            // Gives text such as 1.2.3 with no padding.
            return Major.ToString() + "."+Minor.ToString() + "."+ Smallest.ToString();
        }
        public VersionNumber() { }
        public VersionNumber(uint ma, uint mi, uint sm) { Major = ma; Minor = mi; Smallest = sm; }

        /// <summary>
        /// Compares Major, then Minor, then Smallest. For example, 1.2.3 against 1.3.0 gives false
        /// because Minor 2 &lt; 3. Equal versions give false, and a null x throws.
        /// </summary>
        public bool isHigherThan(VersionNumber x)
        {
            if (Major > x.Major)
            {
                return true;
            }
            else if (Major == x.Major && Minor > x.Minor)
            {
                return true;
            }
            else if (Major == x.Major && Minor == x.Minor && Smallest > x.Smallest)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirror of isHigherThan: 1.2.3 against 1.3.0 gives true. When both methods return false,
        /// the versions are equal.
        /// </summary>
        public bool isLowerThan(VersionNumber x)
        {
            if (Major < x.Major)
            {
                return true;
            }
            else if (Major == x.Major && Minor < x.Minor)
            {
                return true;
            }
            else if (Major == x.Major && Minor == x.Minor && Smallest < x.Smallest)
            {
                return true;
            }
            return false;
        }
    }
    public class ZalsaTiaUpdateInformation
    {
        public HashCode HashCode;
        public string AppName
        {
            get; set;
        }

        public VersionNumber VersionNumber
        {
            get; set;
        }

        public List<string> DownloadStrings
        {
            get; set;
        }

        /// <summary>
        /// Leaves every member null; the other constructor sets only VersionNumber.
        /// </summary>
        public ZalsaTiaUpdateInformation(){ }
        public ZalsaTiaUpdateInformation(VersionNumber n)
        {
            this.VersionNumber = n;
        }
    }
}
