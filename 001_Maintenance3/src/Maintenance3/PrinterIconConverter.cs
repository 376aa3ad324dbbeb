/*
 * Three WPF value converters for data bindings. The first turns a collection of Clipper objects
 * into a caption: it takes the label text passed as the converter parameter and appends the model
 * name of the collection's first item. The second picks a packed PNG icon from an InkInfo ID. The
 * third picks an icon from an integer remaining-ink status. Input they do not recognise gives
 * null, or for the caption converter the label unchanged. None of them converts back: two return
 * null and the status converter throws.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Maintenance3
{
    [System.Windows.Data.ValueConversion(typeof(ObservableCollection<Clipper>), typeof(string))]
    public class AddPrinterModelNameConverter : IValueConverter
    {
        #region IValueConverter メンバ

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The label comes from the binding's ConverterParameter; if that parameter is not a
            // string, strRet is null and that null is what is returned.
            string strRet = parameter as string;

            if (value != null && value is ObservableCollection<Clipper>)
            {
                ObservableCollection<Clipper> clpCol = (ObservableCollection<Clipper>)value;

                // An empty collection skips the lookup, so the caption is the bare label with no
                // parentheses.
                if (clpCol.Count > 0)
                {
                    string strFirstPrinterModelName = clpCol.First().ModelName;
                    // With a null or empty label the model name is dropped rather than shown
                    // alone. For example, label "Printer" with first model "A1" gives "Printer (
                    // A1 )".
                    if (!string.IsNullOrEmpty(strRet))
                    {
                        return strRet + " ( " + strFirstPrinterModelName + " )";
                    }

                }
            }

            return strRet;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }

    public class InkIconConverter : IValueConverter
    {
        #region IValueConverter メンバ

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Uri iconUri = null;

            // A null value, a value of another type, or an ID matching none of the six cases below
            // all leave iconUri null, so the binding receives null.
            if (value != null && value is InkInfo)
            {

                switch ((value as InkInfo).ID)
                {
                    case (int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_Y:
                        iconUri = new Uri("pack://application:,,,/icon/InkY.png", UriKind.Absolute);
                        break;

                    case (int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_LC:
                        iconUri = new Uri("pack://application:,,,/icon/InkLC.png", UriKind.Absolute);
                        break;

                    case (int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_C:
                        iconUri = new Uri("pack://application:,,,/icon/InkC.png", UriKind.Absolute);
                        break;

                    case (int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_LM:
                        iconUri = new Uri("pack://application:,,,/icon/InkLM.png", UriKind.Absolute);
                        break;

                    case (int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_BK:
                        iconUri = new Uri("pack://application:,,,/icon/InkBK.png", UriKind.Absolute);
                        break;

                    case (int)MNT_CLEANING_COLOR_POSITION.MNT_COLORINDEX_M:
                        iconUri = new Uri("pack://application:,,,/icon/InkM.png", UriKind.Absolute);
                        break;

                    default:
                        break;
                }


            }

            // A new BitmapImage is built on each conversion from the pack URI, which resolves
            // against the application's own resources.
            if (iconUri != null)
            {
                return new BitmapImage(iconUri);
            }

            return null;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }

    //--------------------------
    // インク残量状態の残量オーバ時アイコン表示
    //--------------------------
    public class RemainStatus2OverWrapIconConverter : IValueConverter
    {
        #region IValueConverter メンバ

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Uri iconUri = null;

            // Only a boxed int is accepted, so a long or a string holding a number gives null.
            if (value != null && value is int)
            {
                int? sts = value as int?;

                // Each status is tested separately. Values other than 0, 1 and 2 match none of
                // them and yield null, which shows no image.
                if (sts == 0)
                    iconUri = new Uri("pack://application:,,,/icon/Transparent.png", UriKind.Absolute);

                if (sts == 1)
                    iconUri = new Uri("pack://application:,,,/icon/109_AllAnnotations_Warning_32x32_72.png", UriKind.Absolute);

                if (sts == 2)
                    iconUri = new Uri("pack://application:,,,/icon/InkOut.ico", UriKind.Absolute);

            }

            if (iconUri != null)
            {
                return new BitmapImage(iconUri);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any binding that tries to write back through this converter gets an exception, so it
            // must be used with one-way bindings only.
            throw new Exception("The method or operation is not implemented.");

        }

        #endregion
    }
}
