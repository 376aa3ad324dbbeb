/*
 * Main window of a printer maintenance tool: it lists the Clipper items held by the app-wide view
 * model, keeps each item's IsSelected flag in step with the grid or list selection, and sends
 * maintenance commands through the PSMSDKController singleton. Each maintenance button asks for
 * confirmation, then, under a shared lock, walks a printer subset exposed by the model and makes
 * one MaintenancePrinter call per printer. It records each outcome in three places: the model's
 * log (newest first), the printer's Comment, and LastMainte on success. The view model is
 * initialized in the constructor and disposed when the window closes, and the window itself is the
 * DataContext, so XAML binds to ViewMode and Model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Runtime.Serialization.Json;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Printing;
using System.Drawing.Printing;
using System.Windows.Data;
using PSMSDK.PSMSDKWrapper.SLDSeries;
using PSMSDK.PSMSDKWrapper.Define;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Maintenance3
{
    public partial class MainWindow : Window , INotifyPropertyChanged
    {
        /// <summary>
        /// Not cached: each read forwards to App.Current.Model, so this window and any dialog
        /// reading the same property work on one shared view model.
        /// </summary>
        public MainWindowViewModel Model
        {
            get
            {
                return App.Current.Model;
            }
        }

        #region Binding property...
        private enumViewMode viewMode = enumViewMode.IconView;
        /// <summary>
        /// Starts as IconView and is set from rdoViewMode_Checked; the early return keeps
        /// PropertyChanged from firing when a radio button re-reports the mode already in effect.
        /// </summary>
        public enumViewMode ViewMode
        {
            get
            {
                return this.viewMode;
            }
            set
            {
                if (value.Equals(this.viewMode)) 
                {
                    return;
                }

                this.viewMode = value;
                this.NotifyPropertyChanged();
            }
        }
        #endregion //Binding property...

        /// <summary>
        /// Held by each of the three maintenance handlers around its per-printer loop, so their SDK
        /// calls and log inserts are not interleaved.
        /// </summary>
        private object lockObject = new object();
        public MainWindow()
        {
            // InitializeComponent must run first so named controls such as dataGrid exist before
            // anything touches them.
            InitializeComponent();
            // The model is initialized before DataContext is assigned, so the first binding pass
            // already sees the initialized model.
            this.Model.Initialize();
            this.DataContext = this;
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Pairs with Initialize in the constructor; e.Cancel is never set, so the close always
            // proceeds after the model is disposed.
            this.Model.Dispose();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling member's name, so the ViewMode setter raises
        /// "ViewMode" without passing a string.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Control Event procedure...
        /// <summary>
        /// Applies a preselected printer name from App.Current.InitSelectPrinterName; when no
        /// item's Name matches, the name is left in place rather than cleared.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //環境設定等で指定プリンタが設定されていたら、そのプリンタを選択状態にする。
           if(!string.IsNullOrEmpty(App.Current.InitSelectPrinterName))
            {
                // The match is an exact, case-sensitive string comparison, and only the first item
                // with that Name is chosen.
                Clipper selObj = Model.ClipperList.FirstOrDefault(x => x.Name == App.Current.InitSelectPrinterName);
                if (selObj != null)
                {
                    this.dataGrid.SelectedItem = selObj;
                    //指定プリンタ選択状態は１度しかしない。
                    App.Current.InitSelectPrinterName = null;
                }
            }
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Mirrors the grid selection into each item's IsSelected; items that are not Clipper are
        /// ignored, and deselections are applied before selections.
        /// </summary>
        private void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (object item in e.RemovedItems)
            {
                if (item is Clipper model)
                {
                    model.IsSelected = false;
                }
            }
            foreach (object item in e.AddedItems)
            {
                if (item is Clipper model)
                {
                    model.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Same logic as dataGrid_SelectionChanged, wired to the list view so either view keeps
        /// IsSelected current.
        /// </summary>
        private void dataList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (object item in e.RemovedItems)
            {
                if (item is Clipper model)
                {
                    model.IsSelected = false;
                }
            }
            foreach (object item in e.AddedItems)
            {
                if (item is Clipper model)
                {
                    model.IsSelected = true;
                }
            }
        }

        private void btnPrinterSetting_Click(object sender, RoutedEventArgs e)
        {
            // 環境設定開く前にプリンターの設定値を取得しておく
            Cursor currCursor = this.Cursor;
            this.Cursor = Cursors.Wait;
            // The direct cast accepts null (nothing selected) but throws if the selected item is
            // not a Clipper.
            Clipper targetModel = (Clipper)this.dataGrid.SelectedItem;

            // 環境設置画面で選択しているプリンターを選択状態にする
            this.dataGrid.SelectedItems.Clear();    // ①選択しているプリンターを外す
            // Clearing SelectedItems raises SelectionChanged, which resets IsSelected; this loop
            // then sets the flag explicitly and re-adds only the target so grid and flags agree
            // before the dialog opens.
            foreach (Clipper item in Model.ClipperList)
            {
                // A reference comparison (Clipper has no == of its own), so only the selected
                // instance is picked. With nothing selected, targetModel is null and every printer
                // is deselected.
                if (item == targetModel)
                {
                    item.IsSelected = true;
                    this.dataGrid.SelectedItems.Add(item);
                }
                else
                {
                    item.IsSelected = false;
                }
            }
            // Every printer's settings are fetched, not just the selected one, and the return
            // value of GetPrinterSettingInfo is discarded.
            foreach (Clipper item in Model.ClipperList)
            {
                 Model.GetPrinterSettingInfo(item.Handle);
            }
            // The wait cursor covers only the settings fetch; it is restored before the modal
            // dialog opens so the dialog is not shown with a busy cursor.
            this.Cursor = currCursor;
            using (PrinterSetup dlg = new PrinterSetup())
            {
                dlg.Owner = this;
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Disables the window's first visual child and shows a wait cursor while the awaited
        /// action runs; finally restores the earlier IsEnabled and cursor even if the action
        /// throws. It requires the visual tree to exist, and the cast throws if that child is not a
        /// UIElement.
        /// </summary>
        private async Task LockUI(Func<Task> act)
        {
            UIElement topElm = (UIElement)VisualTreeHelper.GetChild(this, 0);
            bool oldEnabled = topElm.IsEnabled;
            Cursor oldCursor = this.Cursor;

            try
            {
                this.Cursor = Cursors.Wait;
                topElm.IsEnabled = false;

                await act();
            }
            finally
            {
                topElm.IsEnabled = oldEnabled;
                this.Cursor = oldCursor;
            }
        }

        private void BtnDiagnosisCleaning_Click(object sender, RoutedEventArgs e)
        {
            //診断クリーニング
            PSM_MAINTENANCEID maintenanceId = PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_AUTOCLEANING;
            PSM_MAINTENANCE_AUTOCLEANING maintenanceInfo = new PSM_MAINTENANCE_AUTOCLEANING();
            // The SDK structure carries its own size, taken from Marshal.SizeOf so it matches the
            // marshalled layout.
            maintenanceInfo.unStructureSize = (UInt32)Marshal.SizeOf(typeof(PSM_MAINTENANCE_AUTOCLEANING));
            string kind;
            // IsChecked is a nullable bool, so comparing with true treats null (indeterminate)
            // like false, which selects the AID type.
            if (this.rdoDiagnosisCleaningCIS.IsChecked==true)
            {
                maintenanceInfo.eCleaningType = PSM_AUTOCLEANING_TYPE.PSM_MAINTENANCE_TYPE_CIS;
                kind = Maintenance3.Properties.Resources.Str_Com_Normal;
            }
            else
            {
                maintenanceInfo.eCleaningType = PSM_AUTOCLEANING_TYPE.PSM_MAINTENANCE_TYPE_AID;
                kind = Maintenance3.Properties.Resources.Str_Printer_NozzleCheckEco;
            }

            string name = Maintenance3.Properties.Resources.Str_Printer_DiagnosisCleaning;
            string msg1 = string.Format(Maintenance3.Properties.Resources.Str_Msg_QMainte2, name, kind);

            // Any result other than OK, including closing the box, cancels the whole operation
            // before the lock is taken.
            if (MessageBox.Show(msg1, App.AppTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }
            lock (lockObject)
            {
                // Runs on DiagnosablePrinter, a different subset from the other maintenance
                // buttons; a failing printer does not stop the loop.
                foreach (var model in Model.DiagnosablePrinter)
                {
                    // Both outcome messages are built up front; the result picks one, e.g. name
                    // "N" and kind "K" give a label of "N(K)".
                    string msg2 = string.Format(Maintenance3.Properties.Resources.Str_Msg_DoMainte, model.Name, name + "(" + kind + ")");
                    string errorMsg2 = string.Format(Maintenance3.Properties.Resources.Str_Msg_ErrorMainte, model.Name, name + "(" + kind + ")");

                    // Only PSMERROR_NO_ERROR counts as success, and only then is LastMainte
                    // stamped.
                    if (PSMSDKController.Instance.MaintenancePrinter(model.Handle, maintenanceId, maintenanceInfo) == PSMERROR.PSMERROR_NO_ERROR)
                    {
                        msg1 = msg2;
                        model.LastMainte = DateTime.Now;
                    }
                    else
                    {
                        msg1 = errorMsg2;
                    }
                    // Inserting at index 0 keeps the log newest-first.
                    Model.Log.Insert(0, new Information { Date = DateTime.Now, Detail = msg1, ToolTip = msg1, SN = model.SN, Name = model.Name });
                    model.Comment = msg1;
                }
            }
        }

        private void BtnForcedCleaning_Click(object sender, RoutedEventArgs e)
        {
            //強制クリーニング
            PSM_MAINTENANCEID maintenanceId = PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_CLEANING;
            PSM_MAINTENANCE_CLEANING maintenanceInfo = new PSM_MAINTENANCE_CLEANING();
            maintenanceInfo.CleaningType = this.rdoPowerCleaning.IsChecked==true ? PSM_CLEANING.PSM_MAINTENANCE_TYPE_POWERCLEANING : PSM_CLEANING.PSM_MAINTENANCE_TYPE_NORMALCLEANING;

            string name = Maintenance3.Properties.Resources.Str_Printer_ForcedCleaning;
            string kind;
            // The radio state chooses both the cleaning type and its label: power cleaning pairs
            // with the forced label, otherwise the normal label.
            if (this.rdoPowerCleaning.IsChecked==true)
            {
                maintenanceInfo.CleaningType = PSM_CLEANING.PSM_MAINTENANCE_TYPE_POWERCLEANING;
                kind = Maintenance3.Properties.Resources.Str_Com_Force;
            }
            else
            {
                maintenanceInfo.CleaningType = PSM_CLEANING.PSM_MAINTENANCE_TYPE_NORMALCLEANING;
                kind = Maintenance3.Properties.Resources.Str_Com_Normal;
            }
            string msg1 = string.Format(Maintenance3.Properties.Resources.Str_Msg_QMainte2, name,kind);

            if (MessageBox.Show(msg1, App.AppTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }
            lock (lockObject)
            {
                // Uses MaintenanceablePrinter, the same subset as the nozzle check, not
                // DiagnosablePrinter.
                foreach (var model in Model.MaintenanceablePrinter)
                {
                    string msg2 = string.Format(Maintenance3.Properties.Resources.Str_Msg_DoMainte, model.Name, name + "(" + kind + ")");
                    string errorMsg2 = string.Format(Maintenance3.Properties.Resources.Str_Msg_ErrorMainte, model.Name, name + "(" + kind + ")");

                    if (PSMSDKController.Instance.MaintenancePrinter(model.Handle, maintenanceId, maintenanceInfo) == PSMERROR.PSMERROR_NO_ERROR)
                    {
                        msg1 = msg2;
                        model.LastMainte = DateTime.Now;
                    }
                    else
                    { 
                        msg1 = errorMsg2;
                    }
                    Model.Log.Insert(0, new Information { Date = DateTime.Now, Detail = msg1, ToolTip = msg1, SN = model.SN, Name = model.Name });
                    model.Comment = msg1;
                }
            }
        }

        private void BtnAutoNozzleCheck_Click(object sender, RoutedEventArgs e)
        {
            //ノズルチェック
            PSM_MAINTENANCEID maintenanceId;
            string name;
            string msg1;
            // Stays empty for a printed nozzle check, which later leaves the log label without a
            // "(kind)" suffix.
            string kind = "";
            // Printed check asks with Str_Msg_QMainte (name only); the automatic check asks with
            // Str_Msg_QMainte2 (name and kind) and uses the AUTONOZZLECHECK id.
            if (this.rdoNozzleCheckPrint.IsChecked == true)
            {
                maintenanceId = PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_NOZZLECHECK;
                name = Maintenance3.Properties.Resources.Str_Printer_NozzleCheckManual;
                msg1 = string.Format(Maintenance3.Properties.Resources.Str_Msg_QMainte, name);

                if (MessageBox.Show(msg1, App.AppTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
                {
                    return;
                }
            }
            else
            {
                // The label is the normal text only when rdoNozzleCheckCIS is checked; any other
                // state gives the eco text.
                kind = (this.rdoNozzleCheckCIS.IsChecked == true) ? Maintenance3.Properties.Resources.Str_Com_Normal : Maintenance3.Properties.Resources.Str_Printer_NozzleCheckEco;

                maintenanceId = PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_AUTONOZZLECHECK;
                name = Maintenance3.Properties.Resources.Str_Printer_NozzleCheck;
                msg1 = string.Format(Maintenance3.Properties.Resources.Str_Msg_QMainte2, name, kind);

                if (MessageBox.Show(msg1, App.AppTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
                {
                    return;
                }
            }
            lock (lockObject)
            {
                // Overwritten on every iteration, so each printer's result is judged on its own
                // call.
                PSMERROR ret = PSMERROR.PSMERROR_NO_ERROR;
                foreach (var model in Model.MaintenanceablePrinter)
                {
                    string name2 = name;
                    if(!string.IsNullOrEmpty(kind))
                    {
                        name2 = name + "(" + kind + ")";
                    }

                    string msg2 = string.Format(Maintenance3.Properties.Resources.Str_Msg_DoMainte, model.Name, name2);
                    string errorMsg2 = string.Format(Maintenance3.Properties.Resources.Str_Msg_ErrorMainte, model.Name, name2);
                    // The radio buttons are read again on each iteration rather than once before
                    // the loop, so the structure sent matches the current control state.
                    if (this.rdoNozzleCheckPrint.IsChecked == true)
                    {
                        PSM_MAINTENANCE_NOZZLECHECK maintenanceInfo = new PSM_MAINTENANCE_NOZZLECHECK();
                        maintenanceInfo.unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_MAINTENANCE_NOZZLECHECK));
                        // Needs a PSM_PAPERSOURCE_TYPE value selected in cmbPaperSource, because
                        // the unboxing cast throws on null or on any other type.
                        maintenanceInfo.ePaperSource = (PSM_PAPERSOURCE_TYPE)this.cmbPaperSource.SelectedItem;
                        ret = PSMSDKController.Instance.MaintenancePrinter(model.Handle, maintenanceId, maintenanceInfo);
                    }
                    else
                    {
                        PSM_MAINTENANCE_AUTOCLEANING maintenanceInfo = new PSM_MAINTENANCE_AUTOCLEANING();
                        maintenanceInfo.unStructureSize = (uint)Marshal.SizeOf(typeof(PSM_MAINTENANCE_AUTOCLEANING));
                        // The automatic check reuses the auto-cleaning structure; AID is sent only
                        // when rdoNozzleCheckAID is checked, CIS otherwise.
                        if (this.rdoNozzleCheckAID.IsChecked == true)
                        {
                            maintenanceInfo.eCleaningType = PSM_AUTOCLEANING_TYPE.PSM_MAINTENANCE_TYPE_AID;
                        }
                        else
                        {
                            maintenanceInfo.eCleaningType = PSM_AUTOCLEANING_TYPE.PSM_MAINTENANCE_TYPE_CIS;
                        }
                        ret = PSMSDKController.Instance.MaintenancePrinter(model.Handle, maintenanceId, maintenanceInfo);
                    }
                    if (ret == PSMERROR.PSMERROR_NO_ERROR)
                    {
                        msg1 = msg2;
                        model.LastMainte = DateTime.Now;
                    }
                    else
                    {
                        msg1 = errorMsg2;
                    }

                    Model.Log.Insert(0, new Information { Date = DateTime.Now, Detail = msg1, ToolTip = msg1, SN = model.SN, Name = model.Name });
                    model.Comment = msg1;
                }
            }
        }

        private void rdoViewMode_Checked(object sender, RoutedEventArgs e)
        {
            // Shared by both view-mode radio buttons; any sender other than rdoListView selects
            // IconView.
            this.ViewMode = (sender == this.rdoListView) ? enumViewMode.ListView : enumViewMode.IconView;
        }

        private void btnEnv_Click(object sender, RoutedEventArgs e)
        {
            // Modal and owned by this window, so it stays on top and blocks input here until
            // closed.
            SettingDlg dlg = new SettingDlg();
            dlg.Owner = this;
            dlg.ShowDialog();
        }

        #endregion //Control Event procedure...

        #region private method...
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the left Shift key is tested, so Shift+F5 with the right Shift key does not
            // refresh.
            if (e.Key == Key.F5 && Keyboard.IsKeyDown(Key.LeftShift))
            {
                this.Model.RefreshPrinterInfo();
            }
        }
        #endregion //private method...
    }
}
