/*
 * Maps an XML document whose root element is areas, holding repeated area elements, onto an array
 * of areaInformation objects through XmlSerializer attributes.
 */
using System.Xml.Serialization;

namespace ZalsaTia.App.Views.GIS
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class areas
    {

        private areaInformation[] area1;

        [System.Xml.Serialization.XmlElementAttribute("area")]
        public areaInformation[] area
        {
            get
            {
                return this.area1;
            }
            set
            {
                this.area1 = value;
            }
        }
    }
    public class areaInformation
    {
        /// <summary>
        /// Serialized as a child element named name, since XmlSerializer maps public fields to
        /// elements by default.
        /// </summary>
        public string name;
    }
}
