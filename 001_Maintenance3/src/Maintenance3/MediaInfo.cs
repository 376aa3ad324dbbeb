/*
 * Describes one paper source and the media loaded in it, as a bindable object with value equality.
 * Equals and == compare all seven backing fields, and Clone makes a field-by-field copy. DriverID
 * is a view of FirmID: reading converts the firmware media id to a driver media id, and writing
 * converts back. Clipper uses these objects in its Papers and PaperFeedingDevice lists, where it
 * finds entries by SourceType.
 */
using BaseLibrary.Common;
using PSMSDK.PSMSDKWrapper.Define;
using System;

namespace Maintenance3
{
    /// <summary>
    /// 用紙情報のクラスです
    /// </summary>
    public class MediaInfo : BindableBase, ICloneable
    {

        private PSM_PAPERSOURCE_TYPE sourceType;

        private int firmID;

        private string name;

        private int remaining;

        private int width;

        private int length;

        private int size;

        public object Clone()
        {
            // MemberwiseClone copies every field. Here all of them are value types or strings, so
            // the copy has the same field values as the source.
            return MemberwiseClone();
        }

        public bool Equals(MediaInfo obj)
        {
            // If parameter is null return false.
            if ((object)obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return sourceType == obj.sourceType
                && firmID == obj.firmID
                && name == obj.name
                && remaining == obj.remaining
                && width == obj.width
                && length == obj.length
                && size == obj.size;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MediaInfo);
        }

        public override int GetHashCode()
        {
            // A constant keeps equal objects hashing alike even though every compared field can
            // change after the object is put in a hashed collection; as a result, all instances
            // share one hash value.
            return 0;
        }

        /// <summary>
        /// This overload compares values, not references. Two separate objects with identical
        /// fields are ==, and only two nulls, or a null against a null, give true when null is
        /// involved.
        /// </summary>
        public static bool operator ==(MediaInfo lhs, MediaInfo rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                // null == null = true.
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                // Only the left side is null.
                return false;
            }

            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(MediaInfo lhs, MediaInfo rhs)
        {
            return !(lhs == rhs);
        }
        
        // ソースタイプ
        public PSM_PAPERSOURCE_TYPE SourceType
        {
            get
            {
                return this.sourceType;
            }
            set
            {
                SetProperty(ref this.sourceType, value);
            }
        }

        // メディアタイプ
        public int FirmID
        {
            get
            {
                return this.firmID;
            }
            set
            {
                SetProperty(ref this.firmID, value);
            }
        }

        public int DriverID
        {
            get
            {
                // Three media ids map through the fixed cases below. Every other id is shifted
                // linearly: for example, FirmID 0x0051 gives 0x0051 - 0x0050 + 0x02d0 = 0x02d1.
                switch (this.firmID)
                {
                    //普通紙
                    case 0x0000:
                        return 0x2bf;
                    //厚紙
                    case 0x0001:
                        return 0x2c0;
                   //マット紙
                    case 0x0032:
                        return 0x2c1;

                    default:
                        return FirmID - 0x0050 + 0x02d0;
                        
                }
            }
            set
            {
                // This is the inverse of the getter. Driver id 0x02d1 gives 0x02d1 - 0x02d0 +
                // 0x0050 = 0x0051. The value is written through FirmID, so the change is reported
                // for FirmID; nothing is reported for DriverID.
                switch (value)
                {
                    //普通紙
                    case 0x2bf:
                        FirmID = 0x0000;
                        break;
                    //厚紙
                    case 0x2c0:
                        FirmID = 0x0001;
                        break;
                    //マット紙
                    case 0x2c1:
                        FirmID = 0x0032;
                        break;
                    default:
                        FirmID = value - 0x02d0 + 0x0050;
                        break;
                }
              }
        }
        
        // 用紙名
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

        // 残量
        public int Remaining
        {
            get
            {
                return this.remaining;
            }
            set
            {
                SetProperty(ref this.remaining, value);
            }
        }
        
        // 幅
        public int Width
        {
            get
            {
                return this.width;
            }
            set
            {
                SetProperty(ref this.width, value);
            }
        }

        // 長さ
        public int Length
        {
            get
            {
                return this.length;
            }
            set
            {
                SetProperty(ref this.length, value);
            }
        }

        // サイズ
        public int Size
        {
            get
            {
                return this.size;
            }
            set
            {
                SetProperty(ref this.size, value);
            }
        }
    }
}
