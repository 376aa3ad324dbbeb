/*
 * Holds the bindable data objects and WPF value converters behind the printer maintenance screens.
 * InkInfo and CISSettingRange are records that the Otsu and SmartClipper constructors fill in,
 * with one CISSettingRange for each nozzle check preset. A range's PrinterType decides which
 * family of SDK enums the converters cast values to. The multi-value converters take a printer
 * list, a preset or parameter value, and sometimes live RadioButton or ComboBox controls. They
 * return display strings, paper firm IDs or allowed paper sources, and some also change those
 * controls while converting. None maps a value back: ConvertBack returns null or
 * Binding.DoNothing.
 */
using BaseLibrary.Common;
using Maintenance3.Properties;
using PSMSDK.PSMSDKWrapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Maintenance3
{
    /// <summary>
    /// インク情報
    /// </summary>
    public class InkInfo : BindableBase
    {
        #region Fields
        /// <summary>
        /// Backing field for Status, the only member of InkInfo that can change after construction;
        /// ID and Name have private setters and are set only by the constructor.
        /// </summary>
        private int status;
        #endregion

        #region プロパティ
        /// <summary>
        /// Writes go through BindableBase.SetProperty; nothing in the code shown here assigns
        /// Status.
        /// </summary>
        public int Status
        {
            get { return status; }
            set { SetProperty(ref status, value); }
        }
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// 名前
        /// </summary>
        public string Name { get; private set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// The printer constructors pass an SDK colour position cast to int (MNT_COLORINDEX_* or
        /// MNT_COLORINDEX_3_*) as id, and a fixed English colour label as name.
        /// </summary>
        public InkInfo(int id, string name)
        {
            ID = id;
            Name = name;
        }
        #endregion
    }

    /// <summary>
    /// カスタムクリーン設定変更用値レンジ情報
    /// </summary>
    public class CISSettingRange : BindableBase
    {
        #region Field
        /// <summary>
        /// Holds an MNT_AUTONOZZLECHECK_MODE_TYPE or MNT_AUTONOZZLECHECK3_MODE_TYPE value cast to
        /// int; PrinterType tells which of the two enums it is.
        /// </summary>
        private int presetID;
        /// <summary>
        /// Param1, Param3, Param4 and Param5 are lists of allowed choices, each an enum value cast
        /// to int. In every preset the printer constructors build, a list is null exactly when its
        /// IsEnabledParam flag is false.
        /// </summary>
        private List<int> param1;
        /// <summary>
        /// Param2_1 and Param2_2 are numeric ranges given as Min, Max and Step rather than lists.
        /// For example, Otsu Standard sets Param2_2 to 10 through 1000 in steps of 10, which allows
        /// (1000 - 10) / 10 + 1 = 100 values.
        /// </summary>
        private int param2_1Min;
        private int param2_1Max;
        private int param2_1Step;
        private int param2_2Min;
        private int param2_2Max;
        private int param2_2Step;
        private List<int> param3;
        private List<int> param4;
        private List<int> param5;
        /// <summary>
        /// These flags pair with the parameter fields above, with one flag covering both Param2_1
        /// and Param2_2.
        /// </summary>
        private bool isEnabledParam1;
        private bool isEnabledParam2;
        private bool isEnabledParam3;
        private bool isEnabledParam4;
        private bool isEnabledParam5;
        #endregion

        #region プロパティ
        /// <summary>
        /// プリンタの種別
        /// </summary>
        public Type PrinterType { get; set; }
        /// <summary>
        /// Preset ID
        /// </summary>
        public int PresetID
        {
            get { return this.presetID; }
            set { SetProperty(ref this.presetID, value); }
        }
        /// <summary>
        /// 一個目の項目の設定内容
        /// </summary>
        public List<int> Param1
        {
            get { return this.param1; }
            set { SetProperty(ref this.param1, value); }
        }
        /// <summary>
        /// 2つめの項目の1番目(交互吐出チェック)の設定可能範囲
        /// </summary>
        public int Param2_1Min
        {
            get { return this.param2_1Min; }
            set { SetProperty(ref this.param2_1Min, value); }
        }
        /// <summary>
        /// 2つめの項目の1番目(交互吐出チェック)の設定可能範囲
        /// </summary>
        public int Param2_1Max
        {
            get { return this.param2_1Max; }
            set { SetProperty(ref this.param2_1Max, value); }
        }
        /// <summary>
        /// 2つめの項目の1番目(交互吐出チェック)の設定可能範囲
        /// </summary>
        public int Param2_1Step
        {
            get { return this.param2_1Step; }
            set { SetProperty(ref this.param2_1Step, value); }
        }
        /// <summary>
        /// 2つめの項目の2番目(クリーンリトライ間隔)の設定可能範囲
        /// </summary>
        public int Param2_2Min
        {
            get { return this.param2_2Min; }
            set { SetProperty(ref this.param2_2Min, value); }
        }
        /// <summary>
        /// 2つめの項目の2番目(クリーンリトライ間隔)の設定可能範囲
        /// </summary>
        public int Param2_2Max
        {
            get { return this.param2_2Max; }
            set { SetProperty(ref this.param2_2Max, value); }
        }
        /// <summary>
        /// 2つめの項目の2番目(クリーンリトライ間隔)の設定可能範囲
        /// </summary>
        public int Param2_2Step
        {
            get { return this.param2_2Step; }
            set { SetProperty(ref this.param2_2Step, value); }
        }
        /// <summary>
        /// 3つめの項目の設定内容
        /// </summary>
        public List<int> Param3
        {
            get { return this.param3; }
            set { SetProperty(ref this.param3, value); }
        }
        /// <summary>
        /// 4つめの項目の設定内容
        /// </summary>
        public List<int> Param4
        {
            get { return this.param4; }
            set { SetProperty(ref this.param4, value); }
        }
        /// <summary>
        /// 5つめの項目の設定内容
        /// </summary>
        public List<int> Param5
        {
            get { return this.param5; }
            set { SetProperty(ref this.param5, value); }
        }
        /// <summary>
        /// Param1を設定可能
        /// </summary>
        public bool IsEnabledParam1
        {
            get { return this.isEnabledParam1; }
            set { SetProperty(ref this.isEnabledParam1, value); }
        }
        /// <summary>
        /// Param2_*を設定可能
        /// </summary>
        public bool IsEnabledParam2
        {
            get { return this.isEnabledParam2; }
            set { SetProperty(ref this.isEnabledParam2, value); }
        }
        /// <summary>
        /// Param3を設定可能
        /// </summary>
        public bool IsEnabledParam3
        {
            get { return this.isEnabledParam3; }
            set { SetProperty(ref this.isEnabledParam3, value); }
        }
        /// <summary>
        /// Param4を設定可能
        /// </summary>
        public bool IsEnabledParam4
        {
            get { return this.isEnabledParam4; }
            set { SetProperty(ref this.isEnabledParam4, value); }
        }
        /// <summary>
        /// Param5を設定可能
        /// </summary>
        public bool IsEnabledParam5
        {
            get { return this.isEnabledParam5; }
            set { SetProperty(ref this.isEnabledParam5, value); }
        }
        #endregion
    }

    /// <summary>
    /// Turns a preset ID into its localized preset name. values[0] is the preset ID, and values[1]
    /// must be the printer Type taken from CISSettingRange.PrinterType, because it is cast straight
    /// to Type.
    /// </summary>
    public class CISPresetValueStringMultiConverter : IMultiValueConverter
    {
        // プリセットIDを名前表記(string)に変換
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // If either binding is missing or not yet resolved, the result is null, so the target
            // shows nothing until both values arrive.
            if (values == null || values.Count() < 2
                || values[0] == System.Windows.DependencyProperty.UnsetValue || values[1] == System.Windows.DependencyProperty.UnsetValue)
            {
                return null;
            }

            // SmartClipper IDs are read as MNT_AUTONOZZLECHECK_MODE_TYPE. CUSTOM has no case here,
            // so it drops through to UnsetValue at the end.
            if (values[0] != null && (Type)values[1] == typeof(SmartClipper))
            {
                switch ((MNT_AUTONOZZLECHECK_MODE_TYPE)values[0])
                {
                    case MNT_AUTONOZZLECHECK_MODE_TYPE.MNT_AUTONOZZLECHECK_MODE_OFF:
                        return Resources.Str_Com_OFF;
                    case MNT_AUTONOZZLECHECK_MODE_TYPE.MNT_AUTONOZZLECHECK_MODE_PAPERSAVE:
                        return Resources.Str_Printer_PresetSpeed;
                    case MNT_AUTONOZZLECHECK_MODE_TYPE.MNT_AUTONOZZLECHECK_MODE_STD:
                        return Resources.Str_Printer_PresetDefault;
                    case MNT_AUTONOZZLECHECK_MODE_TYPE.MNT_AUTONOZZLECHECK_MODE_HIGHQUALITY:
                        return Resources.Str_Printer_PresetQuality;
                    case MNT_AUTONOZZLECHECK_MODE_TYPE.MNT_AUTONOZZLECHECK_MODE_FACTORYRESET:
                        return Resources.Str_Printer_PresetFactoryReset;
                }
            }

            // Otsu IDs are read as the MNT_AUTONOZZLECHECK3 enum, which has no paper-save case.
            // For example, an Otsu STD ID yields Str_Printer_PresetDefault, the same string as a
            // SmartClipper STD ID.
            if (values[0] != null && (Type)values[1] == typeof(Otsu))
            {
                switch ((MNT_AUTONOZZLECHECK3_MODE_TYPE)values[0])
                {
                    case MNT_AUTONOZZLECHECK3_MODE_TYPE.MNT_AUTONOZZLECHECK3_MODE_OFF:
                        return Resources.Str_Com_OFF;
                    case MNT_AUTONOZZLECHECK3_MODE_TYPE.MNT_AUTONOZZLECHECK3_MODE_STD:
                        return Resources.Str_Printer_PresetDefault;
                    case MNT_AUTONOZZLECHECK3_MODE_TYPE.MNT_AUTONOZZLECHECK3_MODE_HIGHQUALITY:
                        return Resources.Str_Printer_PresetQuality;
                    case MNT_AUTONOZZLECHECK3_MODE_TYPE.MNT_AUTONOZZLECHECK3_MODE_FACTORYRESET:
                        return Resources.Str_Printer_PresetFactoryReset;
                }
            }

            // IDs that match no case, and any other printer type, give UnsetValue rather than
            // null, so WPF applies the binding's fallback instead of showing an empty value.
            return DependencyProperty.UnsetValue;
        }
        /// <summary>
        /// Conversion runs one way only; edits in the target are not pushed back.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {          
            return null;
        }
    }

    /// <summary>
    /// Turns one choice from a CISSettingRange list into its localized label. values[0] is the
    /// choice and values[1] the CISSettingRange that supplies PrinterType. The ConverterParameter
    /// string ("Param1", "Param3" or "Param5") picks the enum the choice is cast to.
    /// </summary>
    public class CISRangeParamConverter : IMultiValueConverter
    {
        // Parameterを文字列へ変換
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Unlike the preset converter, this one also returns null for a null choice or a null
            // range.
            if (values == null || values.Count() < 2
                || values[0] == null || values[0] == System.Windows.DependencyProperty.UnsetValue 
                || values[1] == null || values[1] == System.Windows.DependencyProperty.UnsetValue)
            {
                return null;
            }

            // The as-cast gives null for any values[1] that is not a CISSettingRange, and
            // PrinterType is read from it on the next check.
            CISSettingRange settingRange = values[1] as CISSettingRange;
            string bindItemName = parameter as string;
            // スマートクリーナー
            if (values[0] != null && settingRange.PrinterType == typeof(SmartClipper))
            {
                // Any other parameter name, such as "Param2" or "Param4", reaches the return null
                // below. So does an enum value that has no case.
                switch (bindItemName)
                {
                    case "Param1": // 交互ジョブのタイプ
                        switch ((Define.PSM_AUTONOZZLECHECK_JOB_TYPE)values[0])
                        {
                            case Define.PSM_AUTONOZZLECHECK_JOB_TYPE.PSM_AUTONOZZLECHECK_JOB_AUTO:
                                return Resources.Str_Com_Auto;
                            case Define.PSM_AUTONOZZLECHECK_JOB_TYPE.PSM_AUTONOZZLECHECK_JOB_ON:
                                return Resources.Str_Com_Every;
                        }
                        break;
                    // For SmartClipper, COMPLEMENTARY_OFF is labelled with
                    // Str_Printer_NozzleComplementHigh and NORMAL with the normal label; no OFF
                    // string is returned for Param3.
                    case "Param3": // 吸引補完は吸引量の設定値に応じてラベルが変わる
                        switch ((Define.PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE)values[0])
                        {
                            case Define.PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK_COMPLEMENTARY_OFF:
                                return Resources.Str_Printer_NozzleComplementHigh;
                            case Define.PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK_COMPLEMENTARY_NORMAL:
                                return Resources.Str_Printer_NozzleComplementNormal;
                        }
                        break;
                    case "Param5": // ワーニング処理
                        switch ((Define.PSM_AUTONOZZLECHECK_ACTION_TYPE)values[0])
                        {
                            case Define.PSM_AUTONOZZLECHECK_ACTION_TYPE.PSM_AUTONOZZLECHECK_ACTION_CONTINUE:
                                return Resources.Str_Com_Continue;
                            case Define.PSM_AUTONOZZLECHECK_ACTION_TYPE.PSM_AUTONOZZLECHECK_ACTION_STOP:
                                return Resources.Str_Com_Stop;
                        }
                        break;
                }
                return null;
            }

            // オーツー
            if (values[0] != null && settingRange.PrinterType == typeof(Otsu))
            {
                // Otsu uses the PSM_AUTONOZZLECHECK3 enums. Its Param3 has three choices: OFF maps
                // to the plain OFF string and HIGHQUALITY to the high label.
                switch (bindItemName)
                {
                    case "Param1": // 交互ジョブのタイプ
                        switch ((Define.PSM_AUTONOZZLECHECK3_JOB_TYPE)values[0])
                        {
                            case Define.PSM_AUTONOZZLECHECK3_JOB_TYPE.PSM_AUTONOZZLECHECK3_JOB_AUTO:
                                return Resources.Str_Com_Auto;
                            case Define.PSM_AUTONOZZLECHECK3_JOB_TYPE.PSM_AUTONOZZLECHECK3_JOB_ON:
                                return Resources.Str_Com_Every;
                        }
                        break;
                    case "Param3": // 吸引補完
                        switch ((Define.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_TYPE)values[0])
                        {
                            case Define.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_NORMAL:
                                return Resources.Str_Printer_NozzleComplementNormal;
                            case Define.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_HIGHQUALITY:
                                return Resources.Str_Printer_NozzleComplementHigh;
                            case Define.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK3_COMPLEMENTARY_OFF:
                                return Resources.Str_Com_OFF;
                        }
                        break;
                    case "Param5": // ワーニング処理
                        switch ((Define.PSM_AUTONOZZLECHECK3_ACTION_TYPE)values[0])
                        {
                            case Define.PSM_AUTONOZZLECHECK3_ACTION_TYPE.PSM_AUTONOZZLECHECK3_ACTION_CONTINUE:
                                return Resources.Str_Com_Continue;
                            case Define.PSM_AUTONOZZLECHECK3_ACTION_TYPE.PSM_AUTONOZZLECHECK3_ACTION_STOP:
                                return Resources.Str_Com_Stop;
                        }
                        break;
                }
                return null;
            }

            return null;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {           
            return null;
        }
    }

    /// <summary>
    /// Returns the FirmID of the first ASF-fed paper in a MediaInfo collection. An empty
    /// collection, a value of any other type, or no ASF entry gives -1, so bound targets must
    /// accept -1 as the not-found result.
    /// </summary>
    public class GetPaperToFirmIDSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value is ObservableCollection<MediaInfo>)
            {
                ObservableCollection<MediaInfo> paperList = (ObservableCollection<MediaInfo>)value;
                if (paperList == null || paperList.Count == 0)
                {
                    return -1;
                }
                // Only the first ASF entry counts; for example, papers [Roll FirmID 3, ASF FirmID
                // 7, ASF FirmID 9] give 7.
                MediaInfo paper = paperList.FirstOrDefault(x => x.SourceType == Define.PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ASF);
                if (paper != default(MediaInfo))
                {
                    return paper.FirmID;
                }
            }
            return -1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Does the same lookup for a chosen source: values[0] is a Clipper collection and values[1]
    /// the PSM_PAPERSOURCE_TYPE to search for.
    /// </summary>
    public class GetPaperFirmIDInPaperSourceConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && (values[0] is ObservableCollection<Clipper> && values[1] is Define.PSM_PAPERSOURCE_TYPE))
            {
                ObservableCollection<Clipper> clipperList = (ObservableCollection<Clipper>)values[0];
                // Only the first printer's Papers are searched; an empty printer list returns -1.
                Clipper curPrinter = clipperList.FirstOrDefault();
                if (curPrinter == null)
                {
                    return -1;
                }
                ObservableCollection<MediaInfo> paperList = curPrinter.Papers;
                Define.PSM_PAPERSOURCE_TYPE source = (Define.PSM_PAPERSOURCE_TYPE)values[1];
                // A manual source always gives -1, even if a paper entry lists that source type.
                if (paperList == null || paperList.Count == 0 || source == Define.PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_MANUAL)
                {
                    return -1;
                }
                MediaInfo paper = paperList.FirstOrDefault(x => x.SourceType == source);
                if (paper != default(MediaInfo))
                {
                    return paper.FirmID;
                }
            }
            return -1;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Returning DoNothing for both sources leaves the printer list and the selected source
            // untouched when the target changes.
            return new object[] { System.Windows.Data.Binding.DoNothing, System.Windows.Data.Binding.DoNothing };
        }
    }

    #region 複数プリンタ登録時は全てスマートクリーナーでないと吐出チェック設定のラジオボタンが・・・・
    /// <summary>
    /// Returns true only when every printer in the collection is a SmartClipper. values[1] is the
    /// custom radio button and values[2] the preset radio button.
    /// </summary>
    public class SCOnlyEnable4RadioConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Whenever values is non-empty, all three entries are indexed, so the binding must
            // supply the printer list and both radio buttons.
            if (values != null && values.Count() > 0 && (values[0] is ObservableCollection<Clipper> && values[1] is RadioButton && values[2] is RadioButton))
            {
                var printers = (ObservableCollection<Clipper>)values[0];
                var radioCustom = (RadioButton)values[1];
                var radioPreset = (RadioButton)values[2];

                // Compares the number of SmartClipper instances with the total. For example, 3
                // printers of which 2 are SmartClippers gives 2 != 3, so false; an empty list
                // gives 0 == 0, so true.
                int count = (from s in printers.OfType<SmartClipper>() select s).Count();
                if (printers.Count == count) { return true; }
                else
                {
                    // As a side effect of converting, a checked custom radio button is switched to
                    // the preset one, so custom is never left selected when the result is false.
                    if (radioCustom.IsChecked == true) { radioPreset.IsChecked = true; }
                    return false;
                }
            }
            else { return false; }
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
    #endregion

    #region 複数プリンタ登録時にオーツーを含む場合、プリンター用紙ソースがロール紙のみ
    /// <summary>
    /// Builds the paper sources offered in a ComboBox, each an enum value cast to int, from the
    /// printer collection in values[0] and the ComboBox itself in values[1].
    /// </summary>
    public class PrinterDependentPaperSourceMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Count() > 0 && (values[0] is ObservableCollection<Clipper> && values[1] is ComboBox))
            {
                // Each conversion returns a new collection rather than editing the previous one.
                var retCol = new ObservableCollection<int>();
                var printers = (ObservableCollection<Clipper>)values[0];
                var comboBox = (ComboBox)values[1];

                // 含まれるプリンタによってコンボボックスの内容を変更する
                if (printers.OfType<Otsu>().Count() > 0)
                {
                    // オーツー
                    retCol.Add((int)(Define.PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ROLL));
                    // The selection is forced to ROLL during conversion, so an ASF or XY choice
                    // cannot stay selected when ROLL is the only item.
                    comboBox.SelectedValue = retCol[0];
                }
                else
                {
                    // スマートクリーナー
                    retCol.Add((int)(Define.PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ASF));
                    retCol.Add((int)(Define.PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ROLL));
                    retCol.Add((int)(Define.PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_XY));
                }
                // With no Otsu present, including an empty printer list, the result is [ASF, ROLL,
                // XY] and the ComboBox selection is left as it was.
                return retCol;
            }
            else { return null; }
        }
        /// <summary>
        /// One-way only; the chosen source is not written back through this converter.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
    #endregion
}
