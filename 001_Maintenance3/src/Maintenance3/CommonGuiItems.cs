/*
 * Binding helpers for the printer maintenance screens. Single-value converters turn centering and
 * paper-source enum values from the printer SDK into localized resource strings. Multi-value
 * converters combine several bound inputs into a status string or a yes/no flag. A validation rule
 * checks numeric text against an inclusive range. Every converter here works one way only:
 * ConvertBack never returns converted data.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace Maintenance3
{
    #region single item converter

    /// <summary>
    /// Each of the three centering modes maps to its own resource string.
    /// </summary>
    [ValueConversion(typeof(PSMSDK.PSMSDKWrapper.Define.PSM_CENTERING), typeof(string))]
    public class CenteringValueStringConverter : IValueConverter
    {
        #region IValueConverter メンバ
        public Object Convert(Object value, Type targetType, Object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value != null && value is PSMSDK.PSMSDKWrapper.Define.PSM_CENTERING)
            {
                switch ((PSMSDK.PSMSDKWrapper.Define.PSM_CENTERING)value)
                {
                    case PSMSDK.PSMSDKWrapper.Define.PSM_CENTERING.PSM_CENTERING_OFF:
                        return Properties.Resources.Str_Printer_CenteringDoNot;
                    case PSMSDK.PSMSDKWrapper.Define.PSM_CENTERING.PSM_CENTERING_ON:
                        return Properties.Resources.Str_Printer_CenteringAfterLastPage;
                    case PSMSDK.PSMSDKWrapper.Define.PSM_CENTERING.PSM_CENTERING_ON_PAGE:
                        return Properties.Resources.Str_Printer_CenteringEveryPage;
                }
            }
            // Null, values of another type and enum members without a case all end here.
            // UnsetValue tells WPF the conversion produced nothing, so the binding uses its
            // FallbackValue or the target's default.
            return System.Windows.DependencyProperty.UnsetValue;
        }
        public Object ConvertBack(Object value, Type targetType, Object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Display-only converter, so edits in the target are never pushed back to the source.
            return System.Windows.DependencyProperty.UnsetValue;
        }
        #endregion
    }

    /// <summary>
    /// Maps roll, ASF and manual paper sources to their resource strings. Any other input gives
    /// UnsetValue, as the centering converter does.
    /// </summary>
    [ValueConversion(typeof(PSMSDK.PSMSDKWrapper.Define.PSM_PAPERSOURCE_TYPE), typeof(string))]
    public class PaperSourceStringConverter : IValueConverter
    {
        #region IValueConverter メンバ

        public Object Convert(Object value, Type targetType, Object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value != null && value is PSMSDK.PSMSDKWrapper.Define.PSM_PAPERSOURCE_TYPE)
            {
                PSMSDK.PSMSDKWrapper.Define.PSM_PAPERSOURCE_TYPE src = (PSMSDK.PSMSDKWrapper.Define.PSM_PAPERSOURCE_TYPE)value;
                switch (src)
                {
                    case PSMSDK.PSMSDKWrapper.Define.PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ROLL:
                        return Properties.Resources.Str_Printer_PaperSoruceRoll;
                    case PSMSDK.PSMSDKWrapper.Define.PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ASF:
                        return Properties.Resources.Str_Printer_PaperSoruceASF;
                    case PSMSDK.PSMSDKWrapper.Define.PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_MANUAL:
                        return Properties.Resources.Str_Printer_PaperSoruceManual;
                }
            }
            return System.Windows.DependencyProperty.UnsetValue;
        }
        public Object ConvertBack(Object value, Type targetType, Object parameter,
            System.Globalization.CultureInfo culture)
        {
            return System.Windows.DependencyProperty.UnsetValue;
        }

        #endregion
    }

    #endregion

    #region multi item converter

    public class StatusStringConverter : IMultiValueConverter
    {
        /// <summary>
        /// The MultiBinding must supply the status first and the registration flag second. Indexes
        /// 0 and 1 are read directly, so the order of the bindings matters.
        /// </summary>
        public Object Convert(object[] values, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (values != null &&
                values[0] is PSMSDK.PSMSDKWrapper.Define.PSM_STATUS &&
                values[1] is Boolean)
            {
                Boolean registration = (Boolean)values[1];
                // An unregistered printer shows the unregistered text whatever its status. For
                // example, PRINTING with false yields Str_Printer_StUnregist, not the printing
                // text.
                if (registration == false)
                {
                    return Properties.Resources.Str_Printer_StUnregist;
                }
                switch ((PSMSDK.PSMSDKWrapper.Define.PSM_STATUS)values[0])
                {
                    case PSMSDK.PSMSDKWrapper.Define.PSM_STATUS.PSM_STATUS_BUSY:
                        return Properties.Resources.Str_Printer_StBusy;
                    case PSMSDK.PSMSDKWrapper.Define.PSM_STATUS.PSM_STATUS_ERROR:
                        return Properties.Resources.Str_Printer_StError;
                    case PSMSDK.PSMSDKWrapper.Define.PSM_STATUS.PSM_STATUS_FIRMUPDATE:
                        return Properties.Resources.Str_Printer_StFWUpdate;
                    case PSMSDK.PSMSDKWrapper.Define.PSM_STATUS.PSM_STATUS_OFFLINE:
                        return Properties.Resources.Str_Printer_StOffline;
                    case PSMSDK.PSMSDKWrapper.Define.PSM_STATUS.PSM_STATUS_OPERATING:
                        return Properties.Resources.Str_Printer_StOperating;
                    case PSMSDK.PSMSDKWrapper.Define.PSM_STATUS.PSM_STATUS_PRINTING:
                        return Properties.Resources.Str_Printer_StPrinting;
                    case PSMSDK.PSMSDKWrapper.Define.PSM_STATUS.PSM_STATUS_SLEEP:
                        return Properties.Resources.Str_Printer_StSleep;
                    case PSMSDK.PSMSDKWrapper.Define.PSM_STATUS.PSM_STATUS_STANDBY:
                        return Properties.Resources.Str_Printer_StStandby;
                }
            }
            // Reached when an input has the wrong type or the status has no case. The control then
            // shows the fallback rather than a stale string.
            return System.Windows.DependencyProperty.UnsetValue;
        }
        public Object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Returning null means the MultiBinding writes nothing back to its sources.
            return null;
        }
    }

    public class NozzleCheckPrintConverter : IMultiValueConverter
    {
        /// <summary>
        /// Returns false only when nozzle-check printing is on, the source is ASF, and no paper in
        /// any clipper uses ASF. It also returns false when the inputs have the wrong types. Every
        /// other combination returns true.
        /// </summary>
        public Object Convert(object[] values, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // A boxed null fails the Boolean? type test, so an indeterminate or unset check state
            // goes to the final return false rather than being treated as unchecked.
            if (values != null &&
                values[0] is ObservableCollection<Clipper> &&
                values[1] is PSMSDK.PSMSDKWrapper.Define.PSM_PAPERSOURCE_TYPE &&
                values[2] is Boolean?)
            {
                ObservableCollection<Clipper> clippers = (ObservableCollection<Clipper>)values[0];
                PSMSDK.PSMSDKWrapper.Define.PSM_PAPERSOURCE_TYPE source = (PSMSDK.PSMSDKWrapper.Define.PSM_PAPERSOURCE_TYPE)values[1];
                Boolean? nozzleCheckPrint = (Boolean?)values[2];

                if (nozzleCheckPrint == true)
                {
                    if (source == PSMSDK.PSMSDKWrapper.Define.PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ASF)
                    {
                        // Flattens the papers of all clippers and keeps those whose source matches
                        // the selected one. For example, if the clippers hold only ROLL and MANUAL
                        // papers while ASF is selected, the count is 0 and the result is false.
                        if (clippers.SelectMany(x => x.Papers.Where(y => y.SourceType == source)).Count() == 0)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // Sources other than ASF need no paper check.
                        return true;
                    }
                }
                else
                {
                    // With nozzle-check printing off, nothing blocks the result.
                    return true;
                }
            }
            // Unlike the single converters, a type mismatch gives a plain false here, not
            // UnsetValue.
            return false;
        }
        public Object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    #endregion

    #region ValidationRule

    /// <summary>
    /// Accepts text that parses as a double within MinValue..MaxValue, both ends inclusive. Empty
    /// input is accepted unless NotEmpty is set. Every failure uses MessageHeader as its error
    /// content, or an empty string when MessageHeader is blank.
    /// </summary>
    public class NumberValidationRule : ValidationRule
    {
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public Boolean NotEmpty { get; set; }
        public string MessageHeader { get; set; }

        /// <summary>
        /// Defaults span the whole double range and allow empty input, so a rule created from XAML
        /// without setters rejects only text that does not parse.
        /// </summary>
        public NumberValidationRule()
        {
            this.MinValue = double.MinValue;
            this.MaxValue = double.MaxValue;
            this.NotEmpty = false;
            this.MessageHeader = null;
        }

        /// <summary>
        /// Lets code build a configured rule in one call. The optional arguments keep empty input
        /// allowed and the message blank.
        /// </summary>
        public NumberValidationRule(double min, double max, Boolean notEmpty = false, string msgHeader = null)
        {
            this.MinValue = min;
            this.MaxValue = max;
            this.NotEmpty = notEmpty;
            this.MessageHeader = msgHeader;
        }

        /// <summary>
        /// Checks run in order: null, then empty text, then parsing, then range. The first failing
        /// check returns at once.
        /// </summary>
        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value == null)
            {
                if (NotEmpty)
                {
                    string msg = "";
                    if (!String.IsNullOrWhiteSpace(MessageHeader))
                    {
                        msg = MessageHeader;
                    }
                    return new System.Windows.Controls.ValidationResult(false, msg);
                }
                else
                {
                    return System.Windows.Controls.ValidationResult.ValidResult;
                }
            }

            string str = value.ToString();
            // Only a zero-length string counts as empty here. Whitespace such as " " goes on to
            // TryParse, fails there, and is rejected even when NotEmpty is false.
            if (string.IsNullOrEmpty(str))
            {
                if (NotEmpty)
                {
                    string msg = "";
                    if (!String.IsNullOrWhiteSpace(MessageHeader))
                    {
                        msg = MessageHeader;
                    }
                    return new System.Windows.Controls.ValidationResult(false, msg);
                }
                else
                {
                    return System.Windows.Controls.ValidationResult.ValidResult;
                }
            }

            double v;
            if (!double.TryParse(str, out v))
            {
                string msg = "";
                if (!String.IsNullOrWhiteSpace(MessageHeader))
                {
                    msg = MessageHeader;
                }
                return new System.Windows.Controls.ValidationResult(false, msg);
            }
            // Both bounds are inclusive. With MinValue 1 and MaxValue 10, "10" passes, while
            // "10.5" and "0.99" fail with the same message as unparsable text.
            if (this.MinValue > v || this.MaxValue < v)
            {
                string msg = "";
                if (!String.IsNullOrWhiteSpace(MessageHeader))
                {
                    msg = MessageHeader;
                }
                return new System.Windows.Controls.ValidationResult(false, msg);
            }
            return System.Windows.Controls.ValidationResult.ValidResult;
        }
    }

    #endregion

}
