/*
 * Holds one media entry as a bindable object: IDs, a list of names by language, ink duty values,
 * an ICC profile path, paper length and a media type. Every setter goes through SetProperty,
 * inherited from BindableBase. The NameList and IccProfilePath setters also raise a change for
 * Name and IccProfileName, because those two values are computed from them. Name is resolved from
 * NameList using the Lang field. Clone gives a copy whose two lists are separate from the source's
 * lists.
 */
using BaseLibrary.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CustomMediaTool3
{
    public class MediaInfo : BindableBase, ICloneable
    {
        private int iD;
        private int firmID;
        private string lang;
        private List<MediaName> nameList = new List<MediaName>();
        private bool isEnabled = true;

        /// <summary>
        /// Both fields start at -1 rather than the default 0, so BaseMediaID and OriginalFirmID
        /// return -1 until they are set.
        /// </summary>
        private int baseMediaID = -1;
        private int originalFirmID = -1;

        private int uiNumber;
        /// <summary>
        /// Entries are nullable, so a duty slot can hold no value; Clone copies these values one by
        /// one.
        /// </summary>
        private List<int?> inkDuty  = new List<int?>();
        private string iccProfilePath;
        private bool isUserEdit;
        /// <summary>
        /// Null means no paper length has been set.
        /// </summary>
        private int? paperLength = null;
        private MediaType mediaType;

        /// <summary>
        /// Starts from a shallow MemberwiseClone, then rebuilds NameList from new MediaName objects
        /// and copies InkDuty entry by entry; int? entries are values, so editing the copy's lists
        /// or names leaves the source unchanged.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone shares both lists with the source, so they are replaced below, an
            // empty name list too.
            var media = (MediaInfo)MemberwiseClone();

            if (nameList != null)
            {
                media.NameList = new List<MediaName>();
                // Assigns through the NameList property, not the field, so the clone's setter runs
                // and raises the Name change on the clone.
                media.NameList = NameList.ConvertAll(x => new MediaName { Lang = x.Lang, Name = x.Name });
            }
            if (inkDuty != null)
            {
                media.inkDuty = new List<int?>();
                foreach(var duty in inkDuty)
                {
                    media.inkDuty.Add(duty);
                }
            }
            return media;
        }

        public int ID
        {
            get { return iD; }
            set { SetProperty(ref iD, value); }
        }

        public int FirmID
        {
            get { return firmID; }
            set { SetProperty(ref firmID, value); }
        }

        public string Lang
        {
            get { return lang; }
            set { SetProperty(ref lang, value); }
        }

        /// <summary>
        /// Picks the entry whose Lang equals this object's Lang, then the "en" entry, then an empty
        /// string; e.g. Lang "fr" with entries for "en" and "ja" returns the "en" name.
        /// </summary>
        public string Name
        {
            get
            {
                var find = NameList.FirstOrDefault(x => { return x.Lang == Lang; } );
                if(find != null)
                {
                    return (find.Name);
                }

                find = NameList.FirstOrDefault(x => { return x.Lang == "en"; });
                if (find != null)
                {
                    return (find.Name);
                }
                return "";
            }
            set
            {
                // Writes the same value into every entry whatever its language; on an empty list
                // nothing is stored.
                NameList.ForEach(x => { x.Name = value; } );
            }
        }

        public List<MediaName> NameList
        {
            get { return nameList; }
            set
            {
                SetProperty(ref nameList, value);
                // Name is computed from the list, so its change is raised with the list's.
                OnPropertyChanged(nameof(Name));
            }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { SetProperty(ref isEnabled, value); }
        }

        public int BaseMediaID
        {
            get { return baseMediaID; }
            set { SetProperty(ref baseMediaID, value); }
        }

        public int OriginalFirmID
        {
            get { return originalFirmID; }
            set { SetProperty(ref originalFirmID, value); }
        }

        /// <summary>
        /// Derived from MediaType alone; it has no field or setter.
        /// </summary>
        public bool IsBaseMedia
        {
            get
            {
                return this.MediaType == MediaType.BaseMedia;
            }
        }

        public int UINumber
        {
            get { return uiNumber; }
            set { SetProperty(ref uiNumber, value); }
        }

        public List<int?> InkDuty
        {
            get { return inkDuty; }
            set { SetProperty(ref inkDuty, value); }
        }

        /// <summary>
        /// Null for a null or empty path, otherwise only the file-name part; e.g.
        /// "C:\profiles\paper.icc" gives "paper.icc".
        /// </summary>
        public string IccProfileName
        {
            get
            {
                if (string.IsNullOrEmpty(iccProfilePath))
                {
                    return null;
                }
                else
                {
                    return (Path.GetFileName(iccProfilePath));
                }
            }
        }

        public string IccProfilePath
        {
            get { return iccProfilePath; }
            set
            {
                SetProperty(ref iccProfilePath, value);
                // IccProfileName is derived from this path, so its change is raised here too.
                OnPropertyChanged("IccProfileName");
            }
        }
        public bool IsUserEdit
        {
            get { return isUserEdit; }
            set { SetProperty(ref isUserEdit, value); }
        }

        public int? PaperLength
        {
            get { return paperLength; }
            set { SetProperty(ref paperLength, value); }
        }

        public MediaType MediaType
        {
            get { return mediaType; }
            set { SetProperty(ref mediaType, value); }
        }
    }
}
