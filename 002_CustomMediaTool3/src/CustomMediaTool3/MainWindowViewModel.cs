/*
 * Holds the state and commands of a custom media editor window: a list of MediaInfo paper entries,
 * the package header values and the status text, all bindable through BindableBase notifications.
 * Opening a package extracts its archive into a fixed temp folder, and LoadMediaList turns the
 * extracted PaperDefinition.xml plist into MediaInfo entries. The editing commands (Apply, add,
 * remove, reorder) then change those entries in place. Save and Send both renumber enabled
 * entries, write the list through SaveMediaList to a temporary definition file, and pack it with
 * the referenced ICC profiles through DoZip. Send also writes a UTF-16 instruction file and hands
 * it to a ProgressDlg, and profile paths taken from a loaded package point into the temp folder
 * the last successful open filled.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Runtime.InteropServices;
using BaseLibrary.Common;
using System.Text.RegularExpressions;
using System.Threading;
using System.Reflection;
using System.Windows.Media;
using System.Xml.Linq;
using CustomMediaTool3.Utils;

namespace CustomMediaTool3
{
    public class MainWindowViewModel : BindableBase
    {
        /// <summary>
        /// The entry the edit panel works on; Apply, the add commands, OrderUp, OrderDown and
        /// RemoveMedia all act on it.
        /// </summary>
        private MediaInfo currentMedia = new MediaInfo();
        /// <summary>
        /// Every entry of the package, in display order. Save and Send number enabled entries in
        /// this order, and the handler attached in the constructor turns each change into
        /// notifications for the derived views.
        /// </summary>
        private DispatchObservableCollection<MediaInfo> allMedias;
        private string deviceID;
        /// <summary>
        /// Raised by one each time AddUserMedia or AddLocalMedia adds an entry.
        /// </summary>
        private int userMediaNum;
        private string mediaVersion;
        /// <summary>
        /// Parts of the header format version, one per dot-separated piece. OpenFile fills it by
        /// splitting, and Save and Send join it back with dots, so "4.1" is kept as "4" and "1" and
        /// written again as "4.1".
        /// </summary>
        private DispatchObservableCollection<string> formatVersions = new DispatchObservableCollection<string>();
        private string dotPaperFilePath;

        private string statusBarMsg;

        private List<string> printerList = new List<string>();

        public MainWindowViewModel()
        {
            // Subscribing here makes every Add, Remove, Move or Clear on the list refresh the
            // bindings of AllMedias, SortedAllMedias and LocalAndUserMedias.
            allMedias = new DispatchObservableCollection<MediaInfo>();
            allMedias.CollectionChanged += this.OnMediaCollectionChanged;
        }

        /// <summary>
        /// Fixed model name used as a folder level under the system temp folder; it contains a
        /// backslash, so it adds two folder levels.
        /// </summary>
        private string ModelName
        {
            get
            {
                return @"MIVOLIX\SL-D500 Series";
            }
        }

        private string TempPath
        {
            get
            {
                // Ends with a backslash, so file names are appended to it directly. The extracted
                // files, the temporary definition file and the zip work folders all live under
                // this path.
                return Path.GetTempPath() + this.ModelName + "\\Temp\\CustomMediaTool\\";
            }
        }

        private string PaperDefinitionFileName
        {
            get
            {
                return "PaperDefinition.xml";
            }
        }

        private string PaperDefinitionPath
        {
            get
            {
                return TempPath + PaperDefinitionFileName;
            }
        }

        public string TmpPaperDefFilePath
        {
            get
            {
                // Same folder as the extracted PaperDefinition.xml. SaveMediaList writes here, and
                // DoZip copies this file into each package as PaperDefinition.xml.
                return Path.GetDirectoryName(PaperDefinitionPath) + "\\tmpPaperDefinition.xaml";
            }
        }

        public string DriverPaperIniFile
        {
            get
            {
                // Instruction file written by Send and passed to ProgressDlg as its command
                // argument.
                return TempPath + @"\PaperDefinition.ini";
            }
        }

        public string InterDotPaperPath
        {
            get
            {
                // Package file that Send builds for the printer, placed beside the instruction
                // file.
                return Path.GetDirectoryName(DriverPaperIniFile) + "\\PaperDefinition.paper";
            }
        }

        public string InterDotPaperTmpPath
        {
            get
            {
                return Path.GetDirectoryName(Path.GetDirectoryName(DriverPaperIniFile)) + "\\PaperDefinition.paper";
            }
        }

        public DispatchObservableCollection<MediaInfo> AllMedias
        {
            get { return allMedias; }
            set
            {
                // Assigning the same instance does nothing; a new list raises change notices for
                // the list and for both views built from it.
                if (value.Equals(this.allMedias))
                    return;
                allMedias = value;
                OnPropertyChanged("AllMedias");
                OnPropertyChanged("SortedAllMedias");
                OnPropertyChanged("LocalAndUserMedias");
            }
        }

        public DispatchObservableCollection<MediaInfo> SortedAllMedias
        {
            get
            {
                // Rebuilt on every read and sorted by UINumber ascending; changing the returned
                // collection does not change AllMedias.
                return new DispatchObservableCollection<MediaInfo>(allMedias.OrderBy(i => i.UINumber));
            }
        }

        public DispatchObservableCollection<MediaInfo> LocalAndUserMedias
        {
            get
            {
                // Rebuilt on every read with every entry whose IsBaseMedia is not true, in
                // AllMedias order; like SortedAllMedias it is a separate collection.
                return new DispatchObservableCollection<MediaInfo>(this.allMedias.Where((x) => { return x.IsBaseMedia != true; }));
            }
        }

        public MediaInfo CurrentMedia
        {
            get { return currentMedia; }
            set 
            {
                currentMedia = value;
                // CurrentBaseMediaName depends on the current entry, so it is announced together
                // with it.
                OnPropertyChanged("CurrentMedia");
                OnPropertyChanged("CurrentBaseMediaName");
            }
        }

        public string CurrentBaseMediaName
        {
            get
            {
                // Looks up the entry whose FirmID equals the current entry's BaseMediaID and gives
                // its Name. It gives null when no entry has that ID, as for the -1 that
                // LoadMediaList stores when BaseMediaID is missing.
                if (this.allMedias.FirstOrDefault((x) => { return x.FirmID == this.CurrentMedia.BaseMediaID; }) == null)
                {
                    return null;
                }
                return this.allMedias.FirstOrDefault((x) => { return x.FirmID == this.CurrentMedia.BaseMediaID; }).Name;
            }
        }

        public string DeviceID
        {
            get { return deviceID; }
            set
            {
                // Setting the value already held raises no notice.
                if (value.Equals(this.deviceID))
                    return;
                deviceID = value;
                OnPropertyChanged("DeviceID");
            }
        }

        public int UserMediaNum
        {
            get { return userMediaNum; }
            set
            {
                if (value.Equals(this.userMediaNum))
                    return;
                userMediaNum = value;
                OnPropertyChanged("UserMediaNum");
            }
        }

        public string MediaVersion
        {
            get { return mediaVersion; }
            set
            {
                mediaVersion = value;
                OnPropertyChanged("MediaVersion");
            }
        }

        public DispatchObservableCollection<string> FormatVersions
        {
            get { return formatVersions; }
            set
            {
                if (value.Equals(this.formatVersions))
                    return;
                formatVersions = value;
                OnPropertyChanged("FormatVersions");
            }
        }

        public string DotPaperFilePath
        {
            get { return dotPaperFilePath; }
            set
            {
                if (value.Equals(this.dotPaperFilePath))
                    return;
                dotPaperFilePath = value;
                this.OnPropertyChanged("DotPaperFilePath");
                this.OnPropertyChanged("DotPaperFileName");
            }
        }

        public string DotPaperFileName
        {
            get
            {
                // Gives just the file part of the path, or null while no path is set.
                if (string.IsNullOrEmpty(dotPaperFilePath))
                    return null;
                return System.IO.Path.GetFileName(this.dotPaperFilePath);
            }
        }

        public string StatusBarMsg
        {
            get { return statusBarMsg; }
            set
            {
                if (value.Equals(this.statusBarMsg))
                    return;
                statusBarMsg = value;
                this.OnPropertyChanged("StatusBarMsg");
            }
        }

        public List<string> PrinterList
        {
            get { return printerList; }
        }

        #region メッセージ
        public string Message
        {
            get;
            set;
        }
        #endregion

        #region 共通
        /// <summary>
        /// Forwards list changes as property notices, so views bound to the rebuilt collections
        /// refresh.
        /// </summary>
        private void OnMediaCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("AllMedias");
            OnPropertyChanged("SortedAllMedias");
            OnPropertyChanged("LocalAndUserMedias");
        }
        #endregion

        #region Closeコマンド
        /// <summary>閉じるコマンドコマンド</summary>
        private RelayCommand<UIElement> closeCommand;
        public RelayCommand<UIElement> CloseCommand
        {
            get
            {
                return this.closeCommand ?? (this.closeCommand = new RelayCommand<UIElement>(this.Close));
            }
        }

        /// <summary>
        /// Closes the window that contains the element passed as the command parameter.
        /// </summary>
        private void Close(UIElement parameter)
        {
            Window.GetWindow(parameter).Close();
        }
        #endregion

        #region Openコマンド
        /// <summary>Openコマンド</summary>
        private RelayCommand openFileCommand;
        public RelayCommand OpenFileCommand
        {
            get
            {
                return this.openFileCommand ?? (this.openFileCommand = new RelayCommand(this.OpenFile));
            }
        }

        /// <summary>
        /// Lets the user pick a package, starting in the Documents folder. Cancelling does nothing,
        /// and a package that fails to open leaves the current list in place and shows an error.
        /// </summary>
        private void OpenFile()
        {
            string dirpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            string SrcFilePath = App.Current.SelectFile(null, dirpath, Properties.Resources.Str_Com_CMFileFilter);
            if (string.IsNullOrEmpty(SrcFilePath))
            {
                return;
            }
            if (!OpenFile(SrcFilePath))
            {
                MessageBox.Show(Properties.Resources.Str_Msg_ErrorLoadCustomMedia, App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
        }

        /// <summary>File->Newコマンド</summary>
        private RelayCommand newFileCommand;
        public RelayCommand NewFileCommand
        {
            get
            {
                return this.newFileCommand ?? (this.newFileCommand = new RelayCommand(this.NewFile));
            }
        }

        /// <summary>
        /// Opens the default package stored in the executable's folder; when that file is absent,
        /// the list is left as it is. The result of OpenFile is not checked here.
        /// </summary>
        private void NewFile()
        {
            var initName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), App.Current.DefaultDotPaperName);
            if (File.Exists(initName))
            {
                OpenFile(initName);
            }
        }


        /// <summary>EN名称を全言語に展開する</summary>
        private RelayCommand<UIElement> setEnNameCommand;

        public RelayCommand<UIElement> SetEnNameCommand
        {
            get
            {
                return this.setEnNameCommand ?? (this.setEnNameCommand = new RelayCommand<UIElement>(this.SetEnName));
            }
        }

        /// <summary>
        /// Reads the names straight from the realized cells of the grid: column 0 holds a TextBox
        /// named Lang, and column 1 one named LocalizedName. The first row whose language text is
        /// "en" gives the name, and that name is then written into the name box of every row.
        /// </summary>
        private void SetEnName(UIElement parameter)
        {
            DataGrid datagrid = (DataGrid)parameter;
            DataGridCellsPresenter cellsPresenter;
            DataGridCell dataGridCell;
            DataGridCell dataGridCellName;
            string nameEn = null;
            var count = datagrid.Items.Count;
            for (int i = 0; i < count; ++i)
            {
                cellsPresenter = GetVisualChild<DataGridCellsPresenter>((DataGridRow)datagrid.ItemContainerGenerator.ContainerFromIndex(i));
                dataGridCell = (DataGridCell)cellsPresenter.ItemContainerGenerator.ContainerFromIndex(0);
                if (FindVisualChild<TextBox>(dataGridCell, "Lang").Text == "en")
                {
                    dataGridCellName = (DataGridCell)cellsPresenter.ItemContainerGenerator.ContainerFromIndex(1);
                    nameEn = FindVisualChild<TextBox>(dataGridCellName, "LocalizedName").Text;
                    break;
                }
            }

            // Without an English row, or with an empty English name, no row is changed.
            if (string.IsNullOrEmpty(nameEn))
                return;

            //名前を更新する
            for (int i = 0; i < count; ++i)
            {
                // Only the text boxes change here; UpdateDatagrid, which Apply runs, pushes their
                // text into the bound name objects.
                cellsPresenter = GetVisualChild<DataGridCellsPresenter>((DataGridRow)datagrid.ItemContainerGenerator.ContainerFromIndex(i));
                dataGridCell = (DataGridCell)cellsPresenter.ItemContainerGenerator.ContainerFromIndex(1);
                FindVisualChild<TextBox>(dataGridCell, "LocalizedName").Text = nameEn;
            }
        }

        /// <summary>適用コマンド</summary>
        private RelayCommand<object[]> applyCommand;
        public RelayCommand<object[]> ApplyCommand
        {
            get
            {
                return this.applyCommand ?? (this.applyCommand = new RelayCommand<object[]>(this.Apply));
            }
        }


        /// <summary>
        /// Walks every row and column of the grid and, for each cell holding a TextBox named
        /// LocalizedName, pushes its text into the bound source, so typed names reach the MediaInfo
        /// entries. Refreshing the default view of AllMedias then redraws lists bound to it. The
        /// method returns true whenever it returns.
        /// </summary>
        public bool UpdateDatagrid(DataGrid element)
        {
            DataGridCellsPresenter cellsPresenter;
            DataGridCell cell;
            TextBox tb;
            for (int i = 0; i < element.Items.Count; ++i)
            {
                cellsPresenter = GetVisualChild<DataGridCellsPresenter>((DataGridRow)element.ItemContainerGenerator.ContainerFromIndex(i));

                // 列ごとのTextBoxの値を反映する
                for (int j = 0; j < element.Columns.Count; j++)
                {
                    cell = (DataGridCell)cellsPresenter.ItemContainerGenerator.ContainerFromIndex(j);
                    tb = FindVisualChild<TextBox>(cell, "LocalizedName");
                    if (tb != null)
                    {
                        BindingExpression bexp = BindingOperations.GetBindingExpression(tb, TextBox.TextProperty);
                        bexp.UpdateSource(); // TextBoxに入力した値を、Binding対象のObjectに反映
                    }
                }
            }
            CollectionViewSource.GetDefaultView(this.AllMedias).Refresh();
            return true;
        }

        /// <summary>
        /// Depth-first search of the visual tree below parent. It returns the first descendant of
        /// type T, checking each child before going into that child's own children, or default(T)
        /// when none matches.
        /// </summary>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);

            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                var v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }

            return child;
        }

        /// <summary>
        /// Depth-first search for a descendant of type T whose Name equals name. An element of the
        /// right type with another name is still searched below, and null comes back when nothing
        /// matches.
        /// </summary>
        public T FindVisualChild<T>(DependencyObject obj, string name) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);
                var element = child as FrameworkElement;
                if (child != null && child is T && element != null && element.Name == name)
                {
                    return (T)child;
                }
                else
                {
                    T childOfChild = FindVisualChild<T>(child, name);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }


        /// <summary>
        /// Copies the edit panel's values into CurrentMedia, then pushes the grid's typed names
        /// through UpdateDatagrid and reports the update in the status bar.
        /// </summary>
        private void Apply(object[] parameter)
        {
            // Parameter slots follow the view's MultiBinding order: [0] enabled, [1] base type,
            // [2] ID, [4]-[6] Draft/Normal/Quality ink duty, [7] base ID, [8] ICC path, [9] the
            // names grid. Slot [3] is not read, and paper length is parsed from the constant "0".
            bool? use = (bool?)parameter[0];
            bool? isBaseMedia = (bool?)parameter[1];
            string idText = (string)parameter[2];
            string paperLengthText = "0";
            string draftText = (string)parameter[4];
            string normalText = (string)parameter[5];
            string qualityText = (string)parameter[6];
            int baseid = (int)parameter[7];
            string iccpath = (string)parameter[8];

            DataGrid datagrid = (DataGrid)parameter[9];

            int id;
            // An empty or non-numeric ID stops the update before any field of the entry is
            // changed.
            if (string.IsNullOrEmpty(idText) || !int.TryParse(idText, out id))
            {
                MessageBox.Show(Properties.Resources.Str_Msg_ErrorInput, App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                this.StatusBarMsg = Properties.Resources.Str_Msg_ErrorUpdate;
                return;
            }

            int paperlen;
            if (!int.TryParse(paperLengthText, out paperlen))
            {
                paperlen = 0;
            }
            // Ink levels that do not parse become 0, so a blank or "abc" field is stored as 0 and
            // not rejected.
            int draft;
            if (!int.TryParse(draftText, out draft))
            {
                draft = 0;
            }
            int normal;
            if (!int.TryParse(normalText, out normal))
            {
                normal = 0;
            }
            int quality;
            if (!int.TryParse(qualityText, out quality))
            {
                quality = 0;
            }

            var media = this.CurrentMedia;

            // Enabling and disabling are tied to UINumber, with UnUseItemNum marking an unused
            // entry.
            media.IsEnabled = (use == true);

            // An entry switched on while it still holds UnUseItemNum is placed after the others:
            // with a highest UINumber of 5 it gets 6. Switching an entry off puts UnUseItemNum
            // back.
            if (media.IsEnabled && media.UINumber == App.Current.UnUseItemNum)
            {
                var maxmedia = this.AllMedias.OrderByDescending(i => i.UINumber).FirstOrDefault();
                media.UINumber = maxmedia.UINumber + 1;
            }
            else if (!media.IsEnabled && media.UINumber != App.Current.UnUseItemNum)
            {
                media.UINumber = App.Current.UnUseItemNum;
            }

            // A base entry keeps no ink levels, gets paper length 0 and points its BaseMediaID at
            // its own new ID. Other entries take the three ink levels and the base ID chosen in
            // the panel.
            if ((isBaseMedia == true))
            {
                //ベースタイプ
                if (media.InkDuty.Count > 0)
                {
                    media.InkDuty.Clear();
                }
                media.PaperLength = 0;
                media.BaseMediaID = id;
            }
            else
            {
                if (media.InkDuty.Count == 0)
                {
                    media.InkDuty.Add(draft);
                    media.InkDuty.Add(normal);
                    media.InkDuty.Add(quality);
                }
                else
                {
                    // An existing list is taken to hold Draft, Normal and Quality at indexes 0 to
                    // 2, the layout LoadMediaList and AddUserMedia create.
                    media.InkDuty[0] = draft;
                    media.InkDuty[1] = normal;
                    media.InkDuty[2] = quality;
                }
                media.PaperLength = paperlen;
                media.BaseMediaID = baseid;
            }
            media.FirmID = id;
            media.IccProfilePath = iccpath;

            // Names edited in the grid are pushed into the entries only here, after the panel
            // values.
            UpdateDatagrid(datagrid);
            this.StatusBarMsg = Properties.Resources.Str_Msg_Update;
        }

        /// <summary>選択の解除コマンド</summary>
        private RelayCommand selectClearCommand;
        public RelayCommand SelectClearCommand
        {
            get
            {
                return this.selectClearCommand ?? (this.selectClearCommand = new RelayCommand(this.SelectClear));
            }
        }

        /// <summary>
        /// Switches off every entry that is not a base entry, while base entries keep their state.
        /// UINumbers are left as they are; Save or Send counts them again.
        /// </summary>
        private void SelectClear()
        {
            this.AllMedias
                .Where(m => !m.IsBaseMedia)
                .Select(x => x.IsEnabled = false).ToList();
        }

        /// <summary>保存コマンド</summary>
        private RelayCommand saveCommand;
        public RelayCommand SaveCommand
        {
            get
            {
                return this.saveCommand ?? (this.saveCommand = new RelayCommand(this.Save));
            }
        }

        /// <summary>
        /// Saves the list as a package at a path the user picks. Duplicate IDs are refused, enabled
        /// entries are renumbered, and the definition is written to the temp file and then zipped
        /// with its ICC profiles to the chosen path. An empty list saves nothing.
        /// </summary>
        public void Save()
        {
            if (this.AllMedias.Count == 0)
            {
                return;
            }
            //重複チェック
            var idList = this.AllMedias.GroupBy(x => x.FirmID)
                .Where(idgroup => idgroup.Count() > 1)
                .Select(group => group.Key).ToList();

            // Each entry is stored under its FirmID, so two entries sharing an ID cannot both be
            // written; any repeated ID stops the save.
            if (idList.Count > 0)
            {
                MessageBox.Show(Properties.Resources.Str_Msg_ErrorDuplicate, App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                this.StatusBarMsg = Properties.Resources.Str_Msg_ErrorSave;
                return;
            }
            // The default file name is the device ID without the word "Series", a dash, a
            // year-month-day_hour-minute stamp and ".paper". A device ID of "X Series" gives "X -"
            // followed by the stamp.
            string defaultName = this.DeviceID.Replace("Series", "");
            defaultName = defaultName + "-" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".paper";

            string dstFilePath = App.Current.SelectSaveFile(null, System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), Properties.Resources.Str_Com_CMFileFilter, defaultName, null);
            // A null path from the dialog means the user cancelled.
            if (dstFilePath == null)
            {
                return;
            }

            // The header fields become the top-level keys of the saved plist.
            Header header = new Header();
            header.DeviceID = this.DeviceID;
            header.FormatVersion = string.Join(".", this.FormatVersions.ToArray());
            header.MediaVersion = this.MediaVersion;
            
            //User Define Paper Numberを最新化しておく
            int UINumber = 1;
            // Enabled entries are numbered 1, 2, 3 in list order, skipping disabled ones: enabled,
            // disabled, enabled gives 1, unchanged, 2. Disabled entries are later written with
            // UINumber -1, whatever number they hold.
            foreach (var media in this.AllMedias)
            {
                if (media.IsEnabled)
                {
                    media.UINumber = UINumber;
                    UINumber++;
                }
            }

            //ユーザー定義紙の保存
            PList plist = new PList();
            if (!SaveMediaList(TmpPaperDefFilePath, this.AllMedias, header, ref plist))
            {
                MessageBox.Show(Properties.Resources.Str_Msg_ErrorSave, App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                this.StatusBarMsg = Properties.Resources.Str_Msg_ErrorSave;
                return;
            }

            //圧縮
            string workdir = TempPath + Path.GetFileNameWithoutExtension(dstFilePath);
            // The work folder is named after the chosen file: a target of "X.paper" packs the
            // folder TempPath + "X".
            if (DoZip(workdir, dstFilePath))
            {
                this.StatusBarMsg = Properties.Resources.Str_Msg_Save;
            }
            else
            {
                MessageBox.Show(Properties.Resources.Str_Msg_ErrorSave, App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                this.StatusBarMsg = Properties.Resources.Str_Msg_ErrorSave;
            }

            // Stores only the file name of the target.
            DotPaperFilePath = Path.GetFileName(dstFilePath);
        }

        /// <summary>送信コマンド</summary>
        private RelayCommand<UIElement> sendCommand;
        public RelayCommand<UIElement> SendCommand
        {
            get
            {
                return this.sendCommand ?? (this.sendCommand = new RelayCommand<UIElement>(this.Send));
            }
        }

        /// <summary>
        /// Sends the list to the printer. It checks the entry limit and asks for confirmation,
        /// renumbers and saves the definition as Save does, and zips it to InterDotPaperPath. It
        /// then writes the instruction file from the plist that SaveMediaList filled and runs
        /// ProgressDlg on it, disabling the window while the dialog runs and closing it afterwards.
        /// </summary>
        private void Send(UIElement parameter)
        {
            Window wnd = Window.GetWindow(parameter);
            // Only enabled entries that are not base entries count toward PaperRegistMax, and the
            // limit is also shown in the message.
            if (this.AllMedias.Where(x => !x.IsBaseMedia && x.IsEnabled) .Count() > App.Current.PaperRegistMax)
            {
                MessageBox.Show(string.Format(Properties.Resources.Str_Msg_ErrorCustomMedia, App.Current.PaperRegistMax), App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (MessageBox.Show(Properties.Resources.Str_Msg_QCustomMedia2, App.Current.AppTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }

            Header header = new Header();
            header.DeviceID = this.DeviceID;
            header.FormatVersion = string.Join(".", this.FormatVersions.ToArray());
            header.MediaVersion = this.MediaVersion;

            //User Define Paper Numberを最新化しておく
            int UINumber = 1;
            foreach (var media in this.AllMedias)
            {
                if (media.IsEnabled)
                {
                    media.UINumber = UINumber;
                    UINumber++;
                }
            }

            //ユーザー定義紙の保存
            PList plist = new PList();
            if (!SaveMediaList(TmpPaperDefFilePath, this.AllMedias, header, ref plist))
            {
                MessageBox.Show(Properties.Resources.Str_Msg_ErrorSave, App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                this.StatusBarMsg = Properties.Resources.Str_Msg_ErrorSave;
                return;
            }

            //圧縮
            string workdir = TempPath + Path.GetFileNameWithoutExtension(this.InterDotPaperPath);
            if (DoZip(workdir, this.InterDotPaperPath))
            {
                this.StatusBarMsg = Properties.Resources.Str_Msg_Save;
            }
            else
            {
                MessageBox.Show(Properties.Resources.Str_Msg_ErrorSave, App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                this.StatusBarMsg = Properties.Resources.Str_Msg_ErrorSave;
                return;
            }

            // Disabling the window keeps the user from editing while the instruction file is
            // written and the progress dialog runs.
            wnd.IsEnabled = false;

            //IPS用指示ファイル保存
            using(StreamWriter file = new StreamWriter(DriverPaperIniFile, false, Encoding.GetEncoding("utf-16")))
            {
                // The instruction file is INI-like: a [Header] section with the three header
                // values, then one section for each entry with a non-negative UINumber. It is
                // written in UTF-16 and overwrites any earlier file.
                file.WriteLine("[Header]");
                file.WriteLine("DeviceID=" + plist["DeviceID"]);
                file.WriteLine("MediaVersion=" + plist["MediaVersion"]);
                file.WriteLine("FormatVersion=" + plist["FormatVersion"]);
                PList mediaDefinition=plist["MediaDefinition"];
                // Sections are numbered by a running counter, not by the stored number, so stored
                // UINumbers 1, 2 and 4 give the sections UINumber1, UINumber2 and UINumber3.
                int outputNumber = 1;
                foreach (string key in mediaDefinition.Keys)
                {
                    PList list=mediaDefinition[key];
                    // An entry without UINumber, or one saved as disabled with -1, gets no
                    // section.
                    int uiNumber = -1;
                    if (list.ContainsKey("UINumber")) {
                        uiNumber = list["UINumber"];
                    }
                    if (0 <= uiNumber) {
                        if(uiNumber != outputNumber){
                            //出力値と違う場合に修正する
                            uiNumber = outputNumber;
                        }
                        outputNumber++;
                        
                        file.WriteLine("[UINumber" + uiNumber + "]");
                        file.WriteLine("MediaDefinition=" + key);
                        // The remaining keys are written only for entries that have a MediaName
                        // block, one line per language, such as MediaName_en.
                        if (list.ContainsKey("MediaName")) {
                            PList names = list["MediaName"];
                            foreach (var lang in names.Keys)
                            {
                                file.WriteLine("MediaName_" + lang + "=" + names[lang]);
                            }
                            if (list.ContainsKey("IsBaseMedia")) {
                                file.WriteLine("IsBaseMedia=true");
                            }
                            string baseMediaId;
                            if (list.ContainsKey("BaseMediaID")) {
                                baseMediaId = list["BaseMediaID"].ToString();
                            } else {
                                // An entry without BaseMediaID uses its own ID, taken from the
                                // plist key.
                                baseMediaId = key;
                            }
                            file.WriteLine("BaseMediaID=" + baseMediaId);
                            // Nested blocks are flattened into Key_SubKey lines, for example
                            // InkDuty_Draft, InkDuty_Normal and InkDuty_Quality.
                            if (list.ContainsKey("InkDuty")) {
                                foreach (var duty in list["InkDuty"].Keys) {
                                    file.WriteLine("InkDuty_" + duty + "=" + list["InkDuty"][duty]);
                                }
                            }
                            if (list.ContainsKey("Profile")) {
                                foreach (var profile in list["Profile"].Keys) {
                                    file.WriteLine("Profile_" + profile + "=" + list["Profile"][profile]);
                                }
                            }
                            if (list.ContainsKey("Bi-DAdjustment")) {
                                foreach (var biDAdj in list["Bi-DAdjustment"].Keys) {
                                    file.WriteLine("Bi-DAdjustment_" + biDAdj + "=" + list["Bi-DAdjustment"][biDAdj]);
                                }
                            }
                            if (list.ContainsKey("PaperFeedAdjustment")) {
                                foreach (var paperFeedAdj in list["PaperFeedAdjustment"].Keys) {
                                    file.WriteLine("Bi-PaperFeedAdjustment_" + paperFeedAdj + "=" + list["PaperFeedAdjustment"][paperFeedAdj]);
                                }
                            }
                            if (list.ContainsKey("PaperLength")) {
                                file.WriteLine("PaperLength=" + list["PaperLength"]);
                            }
                        }
                    }
                }
            }
            
            // ShowDialog blocks until the dialog closes, so the window is re-enabled and closed
            // only after it finishes.
            ProgressDlg prdlg = new ProgressDlg();
            prdlg.Owner = wnd;
            prdlg.CmdArg=DriverPaperIniFile;
            prdlg.ShowDialog();
            wnd.IsEnabled = true;
            wnd.Close();
        }

        /// <summary>ICC参照コマンド</summary>
        private RelayCommand<object[]> selectICCCommand;
        public RelayCommand<object[]> SelectICCCommand
        {
            get
            {
                return this.selectICCCommand ?? (this.selectICCCommand = new RelayCommand<object[]>(this.SelectICC));
            }
        }

        /// <summary>
        /// Puts the chosen ICC file path into the TextBox passed as parameter[0]; cancelling leaves
        /// the box as it is.
        /// </summary>
        private void SelectICC(object[] parameter)
        {
            TextBox iccpath = (TextBox)parameter[0];

            string dirpath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            string SrcFilePath = App.Current.SelectFile(null, dirpath, Properties.Resources.Str_Com_IccFileFilter);
            if (string.IsNullOrEmpty(SrcFilePath))
            {
                return;
            }
            iccpath.Text = SrcFilePath;
        }

        /// <summary>上に登録コマンド</summary>
        private RelayCommand<UIElement> orderUpCommand;
        public RelayCommand<UIElement> OrderUpCommand
        {
            get
            {
                return this.orderUpCommand ?? (this.orderUpCommand = new RelayCommand<UIElement>(this.OrderUp));
            }
        }


        /// <summary>下に登録コマンド</summary>
        private RelayCommand<UIElement> orderDownCommand;
        public RelayCommand<UIElement> OrderDownCommand
        {
            get
            {
                return this.orderDownCommand ?? (this.orderDownCommand = new RelayCommand<UIElement>(this.OrderDown));
            }
        }

        /// <summary>
        /// Moves the current entry one place up and sets it as CurrentMedia again so the selection
        /// follows it. Unless App.Current.IsGod is set, neither the moved entry nor the neighbour
        /// it swaps with may be a base entry.
        /// </summary>
        private void OrderUp(UIElement parameter)
        {
            var media = this.CurrentMedia;

            if (media == null)
            {
                return;
            }

            var index = this.AllMedias.IndexOf(media);

            // The first entry, or one not in the list (index -1), cannot move up.
            if (index <= 0)
            {
                return;
            }

            MediaInfo prevMedia = this.AllMedias[index - 1];

            if (!App.Current.IsGod)
            {
                if (media.IsBaseMedia || prevMedia.IsBaseMedia)
                {
                    return;
                }
            }

            this.AllMedias.Move(index, (index - 1));
            this.CurrentMedia = media;

        }
        private void OrderDown(UIElement parameter)
        {
            var media = this.CurrentMedia;

            if (media == null)
            {
                return;
            }

            var index = this.AllMedias.IndexOf(media);

            // The last entry, or one not in the list, cannot move down.
            if (index < 0 || (index + 1) >= this.AllMedias.Count)
            {
                return;
            }

            MediaInfo nextMedia = this.AllMedias[index + 1];

            if (!App.Current.IsGod)
            {
                if (media.IsBaseMedia || nextMedia.IsBaseMedia)
                {
                    return;
                }
            }

            this.AllMedias.Move(index, (index + 1));
            this.CurrentMedia = media;
        }


        /// <summary>紙を追加コマンド</summary>
        private RelayCommand<object[]> addUserMediaCommand;
        public RelayCommand<object[]> AddUserMediaCommand
        {
            get
            {
                return this.addUserMediaCommand ?? (this.addUserMediaCommand = new RelayCommand<object[]>(this.AddUserMedia));
            }
        }

        /// <summary>
        /// After a confirmation, adds a copy of the source entry (parameter[0], or CurrentMedia
        /// when unset) as a new enabled user entry. The copy gets a new ID, the next display
        /// number, the given name and the given Normal ink level.
        /// </summary>
        private void AddUserMedia(object[] parameter)
        {
            MediaInfo srcmedia = parameter[0] == DependencyProperty.UnsetValue ? this.CurrentMedia : (MediaInfo)parameter[0];
            string name = parameter[1] == DependencyProperty.UnsetValue ? srcmedia.Name : (string)parameter[1]; // 名前
            // Slot [2] arrives as a double, such as from a slider, and is cast to an int. It
            // overwrites only the Normal ink level, slot [1]. A source with an empty ink list, as
            // Apply leaves a base entry, gives 0.
            int? normalInkDuty = parameter[2] == DependencyProperty.UnsetValue ? (srcmedia.InkDuty.Count > 0 ? srcmedia.InkDuty[1] : 0) : (int?)((double)parameter[2]); // 本体の重ね打ち量削減値

            // Only entries already of type UserMedia count toward UserDefinePaperMax.
            if (this.AllMedias.Where((x) => { return x.MediaType == MediaType.UserMedia; }).Count() >= App.Current.UserDefinePaperMax)
            {
                MessageBox.Show(string.Format(Properties.Resources.Str_Msg_ErrorAddMedia, App.Current.UserDefinePaperMax), App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (MessageBox.Show(Properties.Resources.Str_Msg_QOverWrite, App.Current.AppTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }
            MediaInfo media = (MediaInfo)srcmedia.Clone();

            //未使用番号から最大のものを探す
            var maxuinum = this.AllMedias.OrderByDescending(i => i.UINumber).FirstOrDefault();

            //最大値に設定する
            int uinum = maxuinum.UINumber + 1;

            //未使用IDから最大のものを探す
            var maxid = this.AllMedias.OrderByDescending(i => i.FirmID).FirstOrDefault();
            int id;
            // The new ID is one above the highest FirmID over all entries of any type, or
            // UserMediaIDMin when all IDs are below it. With a UserMediaIDMin of 100, a highest ID
            // of 37 gives 100 and a highest ID of 105 gives 106.
            if (maxid.FirmID >= App.Current.UserMediaIDMin)
            {
                id = maxid.FirmID + 1;
            }
            else
            {
                id = App.Current.UserMediaIDMin;
            }

            // An ID past UserMediaIDMax is refused with the same message as a full list.
            if (id > App.Current.UserMediaIDMax)
            {
                MessageBox.Show(string.Format(Properties.Resources.Str_Msg_ErrorAddMedia, App.Current.UserDefinePaperMax), App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            media.FirmID = id;
            media.UINumber = uinum;
            // An empty ink list becomes the 0, 0, 0 that loading gives an entry without InkDuty.
            if (media.InkDuty.Count == 0)
            {
                media.InkDuty.AddRange(new int?[] { 0, 0, 0 });
            }
            media.InkDuty[1] = normalInkDuty;
            media.Name = name;
            media.IsEnabled = true;
            media.MediaType = MediaType.UserMedia;
            media.IsUserEdit = true;

            // Adding to the list raises CollectionChanged, which refreshes the bound views.
            this.allMedias.Add(media);
            this.UserMediaNum++;
        }

        /// <summary>独自拡張Iccプロファイル紙を追加コマンド</summary>
        private RelayCommand<object[]> addLocalMediaCommand;
        public RelayCommand<object[]> AddLocalMediaCommand
        {
            get
            {
                return this.addLocalMediaCommand ?? (this.addLocalMediaCommand = new RelayCommand<object[]>(this.AddLocalMedia));
            }
        }

        /// <summary>
        /// Adds a copy of the source entry as a local entry that uses the source as its base. There
        /// is no prompt and no count limit, only the ID range check.
        /// </summary>
        private void AddLocalMedia(object[] parameter)
        {
            MediaInfo srcmedia = parameter[0] == DependencyProperty.UnsetValue ? this.CurrentMedia : (MediaInfo)parameter[0];
            if (srcmedia == null)
            {
                return;
            }
            MediaInfo media = (MediaInfo)srcmedia.Clone();

            foreach (var nameListObj in media.NameList)
            {
                if (nameListObj.Lang == "prn")
                {
                    // The "prn" name is cut to its first 11 characters, so a 15-character name
                    // keeps characters 1 to 11; names in other languages are kept whole.
                    nameListObj.Name = nameListObj.Name.Length > 11 ? nameListObj.Name.Substring(0, 11) : nameListObj.Name;
                }
            }

            //未使用番号から最大のものを探す
            var maxuinum = this.AllMedias.OrderByDescending(i => i.UINumber).FirstOrDefault();

            //最大値に設定する
            int uinum = maxuinum.UINumber + 1;

            //未使用IDから最大のものを探す
            var maxid = this.AllMedias.OrderByDescending(i => i.FirmID).FirstOrDefault();
            int id;
            // IDs follow the same rule as in AddUserMedia, but within LocalMediaIDMin to
            // LocalMediaIDMax.
            if (maxid.FirmID >= App.Current.LocalMediaIDMin)
            {
                id = maxid.FirmID + 1;
            }
            else
            {
                id = App.Current.LocalMediaIDMin;
            }

            if (id > App.Current.LocalMediaIDMax)
            {
                MessageBox.Show(string.Format(Properties.Resources.Str_Msg_ErrorAddMedia, App.Current.PaperDefineMax), App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The source's ID becomes the base ID before the copy receives its own new ID.
            media.BaseMediaID = media.FirmID;
            media.FirmID = id;
            media.UINumber = uinum;
            media.IsEnabled = true;
            media.MediaType = MediaType.LocalMedia;
            media.IsUserEdit = true;

            this.allMedias.Add(media);
            this.UserMediaNum++;
        }

        /// <summary>紙の削除コマンド</summary>
        private RelayCommand removeMediaCommand;
        public RelayCommand RemoveMediaCommand
        {
            get
            {
                return this.removeMediaCommand ?? (this.removeMediaCommand = new RelayCommand(this.RemoveMedia));
            }
        }

        /// <summary>
        /// Removes the current entry after confirmation; nothing happens when the current entry is
        /// not in the list.
        /// </summary>
        private void RemoveMedia()
        {
            int index = this.AllMedias.IndexOf(this.CurrentMedia);

            if (index < 0)
                return;

            // The last remaining entry cannot be removed, so this command never empties the list.
            if (this.AllMedias.Count < 2)
            {
                MessageBox.Show(Properties.Resources.Str_Msg_ErrorEmpty, App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Base entries can only be removed when App.Current.IsGod is set.
            if (!App.Current.IsGod && this.CurrentMedia.IsBaseMedia)
            {
                MessageBox.Show(Properties.Resources.Str_Msg_ErrorCannotDelete, App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (MessageBox.Show(Properties.Resources.Str_Msg_QDelete, App.Current.AppTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }
            this.AllMedias.RemoveAt(index);
        }
        #endregion

        #region 共通
        /// <summary>
        /// Reads an extracted definition plist into MediaInfo entries and header values. Entries
        /// are built in a separate list and copied into mediaInfoList only at the end, so a false
        /// return leaves the caller's list unchanged. Header fields read before a failure are
        /// already set.
        /// </summary>
        public bool LoadMediaList(string srcpath, ref DispatchObservableCollection<MediaInfo> mediaInfoList, ref Header header)
        {
            // The path must contain ".xml" after at least one character.
            string fileExt = @"^.+\.xml";
            if (!Regex.IsMatch(srcpath, fileExt))
            {
                return false;
            }

            // Profile file names in the plist are joined to this folder, the one the package was
            // extracted to.
            string workdir = Path.GetDirectoryName(srcpath);


            PList plist = new PList();
            try
            {
                // A failed load and an exception thrown while loading both give false.
                if(!plist.Load(srcpath)){
                    return false;
                };
            }
            catch
            {
                return false;
            }

            DispatchObservableCollection<MediaInfo> tmplist = new DispatchObservableCollection<MediaInfo>();

            if (plist.ContainsKey("DeviceID"))
            {
                header.DeviceID = plist["DeviceID"];
            }
            if (plist.ContainsKey("MediaVersion"))
            {
                header.MediaVersion = plist["MediaVersion"];
            }

            // FormatVersion is required and must start with "4.": "4.2" passes and "3.9" fails.
            if (!plist.ContainsKey("FormatVersion"))
            {
                return false;
            }
            string ver = plist["FormatVersion"];
            if (!Regex.IsMatch(ver, @"^4\..*"))
            {   // 対象外バージョン
                return false;
            }
            header.FormatVersion = ver;

            PList mediaDefinition = plist["MediaDefinition"];
            foreach (string key in mediaDefinition.Keys)
            {
                PList plistInfo = mediaDefinition[key];

                // Plist keys under MediaDefinition are the entries' numeric IDs, the form
                // SaveMediaList writes.
                var firm = Int32.Parse(key);

                int uinum = App.Current.UnUseItemNum;
                if (plistInfo.ContainsKey("UINumber"))
                {
                    uinum = plistInfo["UINumber"];
                }

                // A stored UINumber below zero, such as the -1 SaveMediaList writes for disabled
                // entries, marks the entry disabled and becomes UnUseItemNum. A missing UINumber
                // starts as UnUseItemNum, so the sign of UnUseItemNum decides whether that entry
                // counts as enabled.
                bool enable;
                if (uinum < 0)
                {
                    enable = false;
                    uinum = App.Current.UnUseItemNum;
                }
                else
                {
                    enable = true;
                }

                // Every entry needs a MediaName block; one without it fails the whole load.
                if (!plistInfo.ContainsKey("MediaName"))
                {
                    return false;
                }

                int bmediaid;

                List<MediaName> namelist = new List<MediaName>();
                PList medianame = plistInfo["MediaName"];
                foreach (string lanName in medianame.Keys)
                {
                    namelist.Add(new MediaName() { Lang = lanName, Name = medianame[lanName] });
                }

                // The display language falls back in three steps: first the parent of the UI
                // culture, such as "ja" for "ja-JP"; then App.Current.Culture's name with "-"
                // turned into "_", such as "zh_CN" for "zh-CN"; then "en".
                string lang = Thread.CurrentThread.CurrentUICulture.Parent.Name;
                if (!medianame.ContainsKey(lang))
                {
                    lang = App.Current.Culture.Name;
                    lang = lang.Replace('-', '_');
                    if (!medianame.ContainsKey(lang))
                    {
                        //英語名称を使用
                        lang = "en";
                    }
                }
                string name = medianame[lang];

                // IsBaseMedia takes precedence over the ID ranges, and any other ID outside the
                // user range is taken as a local entry.
                MediaType mediaType;
                if (plistInfo.ContainsKey("IsBaseMedia"))
                {
                    mediaType = MediaType.BaseMedia;
                }
                else if (firm >= App.Current.UserMediaIDMin && firm <= App.Current.UserMediaIDMax)
                {
                    mediaType = MediaType.UserMedia;
                }
                else
                {
                    mediaType = MediaType.LocalMedia;
                }

                // Base entries are always kept; others only when their UINumber, after the
                // substitution above, is not negative.
                if ((mediaType == MediaType.BaseMedia) || (uinum >= 0))
                {

                    if (plistInfo.ContainsKey("BaseMediaID"))
                    {
                        // A BaseMediaID that does not parse as a whole number fails the load.
                        // SaveMediaList writes it zero-padded, such as "07", which parses to 7.
                        if (!Int32.TryParse(plistInfo["BaseMediaID"].ToString(), out bmediaid))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        bmediaid = -1;
                    }

                    // Ink levels are kept as Draft, Normal and Quality at indexes 0 to 2. A level
                    // missing inside the block is null, while a missing block gives 0, 0, 0.
                    List<int?> inkdutys = new List<int?>();
                    if (plistInfo.ContainsKey("InkDuty"))
                    {
                        var v = plistInfo["InkDuty"];
                        int? draft = null;
                        int? normal = null;
                        int? quality = null;
                        if (v.ContainsKey("Draft"))
                        {
                            draft = v["Draft"];
                        }
                        if (v.ContainsKey("Normal"))
                        {
                            normal = v["Normal"];
                        }
                        if (v.ContainsKey("Quality"))
                        {
                            quality = v["Quality"];
                        }
                        inkdutys.Add(draft);
                        inkdutys.Add(normal);
                        inkdutys.Add(quality);
                    }
                    else
                    {
                        inkdutys.Add(0);
                        inkdutys.Add(0);
                        inkdutys.Add(0);
                    }
                    // Only the Normal profile name is read. With no profile the path stays empty,
                    // and DoZip skips empty paths.
                    string iccprofilepath="";

                    if (plistInfo.ContainsKey("Profile"))
                    {
                        var dict = plistInfo["Profile"];
                        if (dict.ContainsKey("Normal"))
                        {
                            iccprofilepath = workdir + "\\" + dict["Normal"];
                        }
                    }
                    int? paperlen;
                    if (plistInfo.ContainsKey("PaperLength"))
                    {
                        paperlen = plistInfo["PaperLength"];
                    }
                    else
                    {
                        paperlen = 0;
                    }
                    tmplist.Add(new MediaInfo() { FirmID = Int32.Parse(key), Lang = lang, IsEnabled=enable, MediaType=mediaType, BaseMediaID=bmediaid, UINumber=uinum, InkDuty=inkdutys, IccProfilePath=iccprofilepath, NameList = namelist,PaperLength = paperlen});
                }
            }

            // An empty result leaves the caller's list unchanged but still returns true.
            if (tmplist.Count > 0)
            {
                mediaInfoList.Clear();
                // Entries are ordered by UINumber with the EmptyStringsAreLast comparer before
                // being copied into the caller's list.
                var view = new DispatchObservableCollection<MediaInfo>(tmplist.OrderBy(x => x.UINumber, new EmptyStringsAreLast()));
                foreach (var media in view)
                {
                    mediaInfoList.Add(media);
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the package plist in dotpaper and saves it to dstpath: header values as top-level
        /// keys, then one block per entry under MediaDefinition, keyed by its FirmID. The filled
        /// plist stays with the caller, and Send reads it for its instruction file.
        /// </summary>
        public bool SaveMediaList(string dstpath, DispatchObservableCollection<MediaInfo> mediaInfoList, Header header, ref PList dotpaper)
        {
            //DotPaper
            foreach (var info in header.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                // Each public instance property of Header becomes a top-level key with its name;
                // this is how the DeviceID, MediaVersion and FormatVersion keys read by
                // LoadMediaList and Send are written.
                dotpaper.Add(info.Name, info.GetValue(header));
            }

            PList mediaDefinition = new PList();
            foreach(var media in mediaInfoList)
            {
                PList medialist = new PList();
                // Disabled entries keep their place but are written with UINumber -1, which
                // LoadMediaList reads back as disabled and Send skips.
                if (media.IsEnabled)
                {
                    medialist.Add("UINumber", media.UINumber);
                }
                else
                {
                    medialist.Add("UINumber", -1);
                }
                PList medianame = new PList();
                foreach(var name in media.NameList)
                {
                    medianame.Add(name.Lang, name.Name);
                }
                medialist.Add("MediaName", medianame);
                PList inkduty = new PList();
                // An empty ink list, as Apply leaves on base entries, writes no InkDuty block;
                // otherwise the list must hold three levels.
                if (media.InkDuty.Count > 0)
                {
                    inkduty.Add("Draft", media.InkDuty[0]);
                    inkduty.Add("Normal", media.InkDuty[1]);
                    inkduty.Add("Quality", media.InkDuty[2]);
                    medialist.Add("InkDuty", inkduty);
                }
                PList profile = new PList();
                // The same profile name is written for all three quality levels, and LoadMediaList
                // reads back only Normal.
                profile.Add("Draft", media.IccProfileName);
                profile.Add("Normal", media.IccProfileName);
                profile.Add("Quality", media.IccProfileName);
                // An entry without a profile path, like one loaded without a Profile block, is
                // written without one, since the plist cannot hold a null name.
                if (media.IccProfileName != null)
                {
                    medialist.Add("Profile", profile);
                }
                if (media.PaperLength != null)
                {
                    medialist.Add("PaperLength", media.PaperLength);
                }
                // The ID range decides how an entry is written, not its IsBaseMedia flag. An ID
                // inside the user or local range is written as a derived entry with its own
                // BaseMediaID; any other ID is written as a base entry whose BaseMediaID is its
                // own ID.
                if ((App.Current.UserMediaIDMin <= media.FirmID && media.FirmID <= App.Current.UserMediaIDMax)||(App.Current.LocalMediaIDMin <= media.FirmID && media.FirmID <= App.Current.LocalMediaIDMax))
                {
                    // Written with at least two digits: 7 becomes "07" and 123 stays "123".
                    medialist.Add("BaseMediaID", media.BaseMediaID.ToString("00"));
                    if (medialist.ContainsKey("IsBaseMedia"))
                    {
                        medialist.Remove("IsBaseMedia");
                    }
                }
                else
                {
                    medialist.Add("BaseMediaID", media.FirmID.ToString("00"));
                    medialist.Add("IsBaseMedia", true);
                }

                mediaDefinition.Add(media.FirmID.ToString(), medialist);
            }
            dotpaper.Add("MediaDefinition", mediaDefinition);
            // The method has no path that returns false.
            dotpaper.Save(dstpath);
            return true;
        }

        /// <summary>
        /// Opens App.Current.InitDotPaperName when that file exists, and otherwise falls back to
        /// the default package through NewFile.
        /// </summary>
        public void InitialLoading()
        {
            if (File.Exists(App.Current.InitDotPaperName))
            {
                OpenFile(App.Current.InitDotPaperName);
            }
            else
            {
                NewFile();
            }
        }

        /// <summary>
        /// Extracts the package into the temp folder and loads its definition, and only then
        /// replaces the header values, the path and the entry list. A failure before that point
        /// returns false and restores the earlier folder.
        /// </summary>
        private bool OpenFile(string SrcFilePath)
        {
            // The temp folder is emptied before extraction, so files left over from a previously
            // opened package cannot be mixed into this one. Its files are moved aside until the next
            // open, and put back if this package fails to open, as the list still shown uses them.
            var tempDir = new DirectoryInfo(TempPath);
            string prevpath = TempPath.TrimEnd('\\') + "_Prev";
            if (Directory.Exists(prevpath))
            {
                Directory.Delete(prevpath, true);
            }
            if (tempDir.Exists)
            {
                Directory.Move(TempPath.TrimEnd('\\'), prevpath);
            }
            System.IO.Directory.CreateDirectory(TempPath);
            //展開
            bool isFind = false;

            try
            {
                using (ZipArchive za = ZipFile.OpenRead(SrcFilePath))
                {
                    foreach (ZipArchiveEntry zae in za.Entries)
                    {
                        // Entries are extracted by file name only into the one temp folder, and a
                        // later file of the same name overwrites an earlier one, so folders inside
                        // the archive are flattened.
                        zae.ExtractToFile(TempPath + zae.Name, true);
                        // A package is accepted only if it holds an entry named
                        // PaperDefinition.xml.
                        if (zae.Name == this.PaperDefinitionFileName)
                        {
                            isFind = true;
                        }
                    }
                }
            }
            catch
            {
                // A corrupt archive or an extraction error is handled like a missing definition.
                isFind = false;
            }
            if (!isFind)
            {
                return RestoreTempPath(prevpath);
            }

            //一覧のロード
            DispatchObservableCollection<MediaInfo> mediaList = new DispatchObservableCollection<MediaInfo>();
            Header header = new Header();
            if (LoadMediaList(PaperDefinitionPath, ref mediaList, ref header) == false)
            {
                return RestoreTempPath(prevpath);
            }

            // The stored path is the full source path, and DotPaperFileName shows its file part.
            DotPaperFilePath = SrcFilePath;

            MediaVersion = header.MediaVersion;
            FormatVersions.Clear();
            // The version string is split at dots: "4.1.0" gives "4", "1" and "0".
            foreach (string ver in header.FormatVersion.Split('.'))
            {
                FormatVersions.Add(ver);
            }
            DeviceID = header.DeviceID;

            allMedias.Clear();
            foreach (var media in mediaList)
            {
                allMedias.Add(media);
            }
            // Puts the selection of the default view on the first entry.
            CollectionViewSource.GetDefaultView(allMedias).MoveCurrentToFirst();

            return true;
        }

        /// <summary>
        /// Puts back the temp folder that OpenFile moved aside, for a package that failed to open,
        /// and returns false.
        /// </summary>
        private bool RestoreTempPath(string prevpath)
        {
            // With no earlier folder saved, the new folder is kept as it is.
            if (Directory.Exists(prevpath))
            {
                Directory.Delete(TempPath, true);
                Directory.Move(prevpath, TempPath.TrimEnd('\\'));
            }
            return false;
        }

        /// <summary>
        /// Rebuilds workdir from scratch, fills it with the temporary definition file as
        /// PaperDefinition.xml and every distinct ICC profile the entries reference, and zips it to
        /// destfilepath. Any exception shows an error message, sets the status bar and gives false.
        /// </summary>
        public bool DoZip(string workdir, string destfilepath)
        {
            string tmpfilepath = destfilepath;
            // When the target lies directly in the folder being packed, the archive is built one
            // folder higher and moved into place afterwards, so it is not written into the folder
            // it packs.
            if (workdir.Equals(Path.GetDirectoryName(destfilepath)))
            {
                tmpfilepath= Path.GetDirectoryName(Path.GetDirectoryName(destfilepath)) + "\\" + Path.GetFileName(destfilepath);
            }
            try
            {
                if (Directory.Exists(workdir))
                {
                    // Deleting first removes files left from an earlier pack with the same name.
                    Directory.Delete(workdir, true);
                }

                Directory.CreateDirectory(workdir);

                string dstpath = workdir + "\\" + PaperDefinitionFileName;

                File.Copy(TmpPaperDefFilePath, dstpath);

                //ICCプロファイル紙
                foreach (var iccpath in this.AllMedias.Select(x => x.IccProfilePath).Where(x => !string.IsNullOrEmpty(x)).ToList().Distinct())
                {
                    // Only the file name of each profile is kept, and a later file of the same
                    // name overwrites an earlier one. LoadMediaList joins these names to the
                    // extraction folder, which matches this layout.
                    File.Copy(iccpath, workdir + "\\" + Path.GetFileName(iccpath), true);
                }

                // An existing archive at the target is removed first, since CreateFromDirectory
                // does not overwrite.
                if (File.Exists(tmpfilepath))
                {
                    File.Delete(tmpfilepath);
                }

                // The final false leaves out the folder itself, so files sit at the archive root,
                // where OpenFile looks for PaperDefinition.xml.
                ZipFile.CreateFromDirectory(workdir, tmpfilepath, System.IO.Compression.CompressionLevel.Optimal, false);
                if (destfilepath != tmpfilepath)
                {
                    File.Move(tmpfilepath, destfilepath);
                }
            }
            catch
            {
                MessageBox.Show(Properties.Resources.Str_Msg_ErrorSave, App.Current.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                this.StatusBarMsg = Properties.Resources.Str_Msg_ErrorSave;
                return false;
            }
            return true;
        }
        #endregion
    }
}
