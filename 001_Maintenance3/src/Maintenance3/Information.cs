/*
 * Holds one information record for display, as a bindable object: type and id numbers, name, code,
 * timestamp, detail text, tooltip text and a serial number. Clipper keeps these records in its
 * Error1 and Error2 lists. Every setter routes through SetProperty inherited from BindableBase.
 */
using BaseLibrary.Common;
using System;

namespace Maintenance3
{
    /// <summary>
    /// プリンター情報のクラスです
    /// </summary>
    public class Information : BindableBase
    {
        private int typeID;

        private int id;

        private string name;

        private string code;

        /// <summary>
        /// A non-nullable DateTime, so a record whose date was never set reads as DateTime.MinValue
        /// instead of null.
        /// </summary>
        private DateTime date;

        private string detail;

        private string tooltip;

        /// <summary>
        /// Stores the serial number as given. Nothing here checks it against the owning printer's
        /// SN.
        /// </summary>
        private string sn;

        public int TypeID
        {
            get
            {
                return this.typeID;
            }
            set
            {
                SetProperty(ref this.typeID, value);
            }
        }

        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                SetProperty(ref this.id, value);
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                SetProperty(ref this.name, value);
            }
        }

        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                SetProperty(ref this.code, value);
            }
        }

        public DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                SetProperty(ref this.date, value);
            }
        }

        public string Detail
        {
            get
            {
                return this.detail;
            }
            set
            {
                SetProperty(ref this.detail, value);
            }
        }

        public string ToolTip
        {
            get
            {
                return this.tooltip;
            }
            set
            {
                SetProperty(ref this.tooltip, value);
            }
        }

        public string SN
        {
            get
            {
                return this.sn;
            }
            set
            {
                SetProperty(ref this.sn, value);
            }
        }

    }
}
