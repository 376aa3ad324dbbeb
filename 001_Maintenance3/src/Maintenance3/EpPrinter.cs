/*
 * Holds four strings for one printer (name, serial, firmware version and a free comment) as a
 * bindable object whose setters all go through the base class's SetProperty.
 */
using System.Xml.Serialization;

namespace Maintenance3
{
  public class EpPrinter : BaseLibrary.Common.BindableBase
    {
        private string name;
        private string sn;
        private string fwver;
        private string comment;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // The field is passed by reference so the base class's SetProperty can write the
                // new value into it; the other three setters follow the same pattern.
                SetProperty(ref name, value);
            }
        }

        public string SN
        {
            get
            {
                return sn;
            }
            set
            {
                SetProperty(ref sn, value);
            }
        }

        /// <summary>
        /// The firmware version.
        /// </summary>
        public string FWVer
        {
            get
            {
                return fwver;
            }
            set
            {
                SetProperty(ref fwver, value);
            }
        }

        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                SetProperty(ref comment, value);
            }
        }
    }
}
