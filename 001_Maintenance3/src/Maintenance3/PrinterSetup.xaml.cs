/*
 * Shows one printer's current settings in the dialog, checks the typed numbers on OK, and then
 * builds one set of SDK setting structs. Those structs are written to every selected printer that
 * CanSetting, with one log line per printer. A combo box left without a selection falls back to
 * the shown printer's current value. The model comes from App.Current, so printers must already be
 * loaded. The shown values are whatever the Clipper holds, so they are only as fresh as the last
 * GetPrinterSettingInfo.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using PSMSDK.PSMSDKWrapper.Define;
using PSMSDK.PSMSDKWrapper.SLDSeries;

namespace Maintenance3
{
    /// <summary>
    /// The printer settings that MainWindowViewModel.GetPrinterSettingInfo read, shown for the
    /// first selected printer. OK writes them to every selected printer that CanSetting; Cancel
    /// leaves the printers as they are.
    /// </summary>
    public partial class PrinterSetup : Window, IDisposable
    {
        /// <summary>
        /// Always the app-wide view model; this window neither owns nor disposes it.
        /// </summary>
        public MainWindowViewModel Model
        {
            get { return App.Current.Model; }
        }

        /// <summary>
        /// The printer whose settings the window starts with.
        /// </summary>
        public Clipper Printer { get; private set; }

        public PrinterSetup()
        {
            InitializeComponent();
            // With nothing selected, the first printer is shown. OK, however, writes only to
            // selected printers, so in that case nothing is written, yet the dialog still closes
            // with true.
            this.Printer = Model.SelectedPrinter.FirstOrDefault() ?? Model.ClipperList.FirstOrDefault();
            this.DataContext = this;
        }

        /// <summary>
        /// Shows the printer's settings once the bindings have filled the lists: the parameter
        /// lists come from the chosen preset's range.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // With no printers at all, the controls stay empty and OK just closes.
            if (this.Printer == null)
            {
                return;
            }
            CISSetting cis = this.Printer.CisSetting;
            // Runs on Loaded because selecting items needs the bound lists to be filled. If no
            // range matches the preset ID, nothing is selected, and OK then treats the range as
            // null.
            this.cmbPreset.SelectedItem = this.Printer.NozzleCheckSettingRange.FirstOrDefault(x => x.PresetID == (int)cis.PresetID);
            // Enum values are boxed as int so they equal the int items in the lists. A value not
            // in a list leaves its box unselected, and OK then keeps the current value.
            this.cmbParam1.SelectedItem = (int)cis.Param1;
            this.txtParam2.Text = cis.Param2.ToString();
            this.cmbParam3.SelectedItem = (int)cis.Param3;
            this.cmbParam4.SelectedItem = cis.Param4;
            this.cmbParam5.SelectedItem = (int)cis.Param5;

            this.cmbCentering.SelectedItem = this.Printer.Centering;
            this.cmbNotice.SelectedValue = this.Printer.NoticeType;
            this.cmbHagakiNotice1.SelectedValue = this.Printer.HagakiNoticeType1;
            this.chkHagakiNotice2.IsChecked = this.Printer.HagakiNoticeType2;
            this.cmbBuzzer.SelectedValue = this.Printer.Buzzer;
            this.txtSleepTime.Text = this.Printer.SleepTime.ToString();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (this.Printer == null)
            {
                this.Close();
                return;
            }
            CISSettingRange range = this.cmbPreset.SelectedItem as CISSettingRange;
            CISSetting cis = this.Printer.CisSetting;

            // The interval's bounds are the preset's first range where it has one, else its second.
            int param2 = cis.Param2;
            // With no preset chosen, the interval is checked without bounds. When the preset
            // disables the interval, the printer's current Param2 is kept and the box is ignored.
            if (range == null || range.IsEnabledParam2)
            {
                double min = double.MinValue;
                double max = double.MaxValue;
                if (range != null)
                {
                    // A positive step marks the first range as in use. For example, Param2_1Step 0
                    // with Param2_2Min 1 and Param2_2Max 10 checks the box against 1..10.
                    min = range.Param2_1Step > 0 ? range.Param2_1Min : range.Param2_2Min;
                    max = range.Param2_1Step > 0 ? range.Param2_1Max : range.Param2_2Max;
                }
                if (IsNumber(this.txtParam2, min, max, Properties.Resources.Str_Setup_Interval, out param2) == false)
                {
                    return;
                }
            }
            int sleepTime;
            // Sleep time must be a whole number of 0 or more. Both checks run before any write, so
            // a bad value writes nothing to any printer.
            if (IsNumber(this.txtSleepTime, 0, int.MaxValue, Properties.Resources.Str_Setup_SleepTime, out sleepTime) == false)
            {
                return;
            }

            // Built once and reused for every printer.
            var nozzleCheck = new PSM_PERIODNOZZLECHECKINFO2();
            nozzleCheck.unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_PERIODNOZZLECHECKINFO2));
            // With no preset chosen, the printer's current preset ID is kept.
            nozzleCheck.eMode = (PSM_AUTONOZZLECHECK_MODE_TYPE)(range != null ? range.PresetID : (int)cis.PresetID);
            // The cast as int? gives null when nothing is selected, and the printer's current
            // value is used instead.
            nozzleCheck.eJob = (PSM_AUTONOZZLECHECK_JOB_TYPE)(this.cmbParam1.SelectedItem as int? ?? (int)cis.Param1);
            nozzleCheck.unImageCheck = (uint)param2;
            nozzleCheck.eComplementary = (PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE)(this.cmbParam3.SelectedItem as int? ?? (int)cis.Param3);
            nozzleCheck.unCleaningCount = (uint)(this.cmbParam4.SelectedItem as int? ?? cis.Param4);
            nozzleCheck.eAction = (PSM_AUTONOZZLECHECK_ACTION_TYPE)(this.cmbParam5.SelectedItem as int? ?? (int)cis.Param5);

            var centering = new PSM_INFO_CENTERINGPRINT();
            // Falls back to the printer's Centering, and then to OFF if that is null too.
            centering.eCentering = (int)(this.cmbCentering.SelectedItem as PSM_CENTERING? ?? this.Printer.Centering ?? PSM_CENTERING.PSM_CENTERING_OFF);
            var buzzer = new PSM_BUZZERINFO();
            buzzer.Buzzer = this.cmbBuzzer.SelectedValue as PSM_BUZZER? ?? this.Printer.Buzzer;
            var energySaving = new PSM_ENERGYSAVINGINFO();
            energySaving.SleepTime = sleepTime;

            PSMSDKController sdk = PSMSDKController.Instance;
            string name = Properties.Resources.Str_Main_PrinterSetting;
            // Values taken from the shown printer go to every selected printer that CanSetting, so
            // different printers end with the same settings.
            foreach (Clipper model in Model.SelectedPrinter.Where(x => x.CanSetting))
            {
                // The paper-error notice is read first, so that its size check, which this window
                // doesn't show, keeps the printer's value.
                PSM_INFO_NOTIFY_PAPERERROR notify = sdk.GetPrinterInformation<PSM_INFO_NOTIFY_PAPERERROR>(model.Handle);
                // The size is set after the read because this struct is written back.
                notify.unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_INFO_NOTIFY_PAPERERROR));
                notify.eNotify = this.cmbNotice.SelectedValue as PSM_NOTIFY_TYPE? ?? this.Printer.NoticeType;
                notify.eHagakiOrientation = this.cmbHagakiNotice1.SelectedValue as PSM_NOTIFY_CUSTOM_TYPE? ?? this.Printer.HagakiNoticeType1;
                // Unchecked and indeterminate both write false.
                notify.bHagakiType = this.chkHagakiNotice2.IsChecked == true;

                // Every setting is written, even after one has failed.
                PSMERROR[] results = new PSMERROR[]
                {
                    sdk.SetPrinterInformation(model.Handle, ref nozzleCheck),
                    sdk.SetPrinterInformation(model.Handle, ref centering),
                    sdk.SetPrinterInformation(model.Handle, ref notify),
                    sdk.SetPrinterInformation(model.Handle, ref buzzer),
                    sdk.SetPrinterInformation(model.Handle, ref energySaving)
                };
                string msg;
                // Success is logged only when all five writes returned no error; one failure logs
                // the error message.
                if (results.All(x => x == PSMERROR.PSMERROR_NO_ERROR))
                {
                    msg = string.Format(Properties.Resources.Str_Msg_DoMainte, model.Name, name);
                }
                else
                {
                    msg = string.Format(Properties.Resources.Str_Msg_ErrorMainte, model.Name, name);
                }
                // Unlike SDK events, this entry has no ID or Code.
                Model.Log.Insert(0, new Information { Date = DateTime.Now, Detail = msg, ToolTip = msg, SN = model.SN, Name = model.Name });
            }
            // Closes the modal dialog with true, even when some writes failed.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks the box with NumberValidationRule and, for a whole number,
        /// hands it on; otherwise shows why and puts the focus on the box.
        /// </summary>
        private bool IsNumber(TextBox box, double min, double max, string label, out int value)
        {
            string msg = string.Format(Properties.Resources.Str_Msg_ErrorValue, label);
            ValidationResult result = new NumberValidationRule(min, max, true, msg).Validate(box.Text, CultureInfo.CurrentCulture);
            // Text that NumberValidationRule accepts still fails unless int.TryParse, using the
            // current culture, reads it as an integer.
            if (result.IsValid && int.TryParse(box.Text, out value))
            {
                return true;
            }
            value = 0;
            MessageBox.Show(msg, App.AppTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            box.Focus();
            return false;
        }

        /// <summary>
        /// Lets go of the model's printers, which the closed window's bindings still point at.
        /// </summary>
        public void Dispose()
        {
            // Only clears the bindings; it neither closes the window nor disposes the model.
            this.DataContext = null;
        }
    }
}
