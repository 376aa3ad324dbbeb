/*
 * A WPF window bound to the shared application model. It runs the model's initial load when
 * initialized, adds an Export item to the window's system menu once loaded, and hooks window
 * messages so that choosing that item calls the model's Save. It also restricts a user media name
 * text box: typed input must keep the text matching the app-wide pattern, a space is refused when
 * the text is empty or already ends in a space, and paste is blocked.
 */
using CustomMediaTool3.Properties;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace CustomMediaTool3
{
    /// <summary>
    /// MainWindowSub.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindowSub : Window, INotifyPropertyChanged
    {
        //メニューにイベントメッセージフックさせるウィンドウメッセージ
        private HwndSource hwndSource;
        private const int WM_SYSCOMMAND = 0x112;
        private const int MF_SEPARATOR = 0x800;
        /// <summary>
        /// Command id of the appended menu item; the message hook compares the WM_SYSCOMMAND wParam
        /// with this same value, so both must stay in step.
        /// </summary>
        private const int EXPORT_MENU = 100;

        [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, int bRevert);
        [DllImport("user32.dll", EntryPoint = "AppendMenu")]
        private static extern int AppendMenu(IntPtr hMenu, int uFlags, int IDNewItem, string lpNewItem);

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public MainWindowSub()
        {
            InitializeComponent();
            this.Loaded += Window_Loaded;
            // Every binding in this window resolves against the shared application model.
            this.DataContext = App.Current.Model;
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            App.Current.Model.InitialLoading();
        }

        //メニューにExport機能を追加
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Passing 0 as bRevert returns the window's own copy of the system menu so items can
            // be appended to it.
            IntPtr hMenu = GetSystemMenu(new WindowInteropHelper(this).Handle, 0);
            AppendMenu(hMenu, MF_SEPARATOR, 0, null);
            AppendMenu(hMenu, 0, EXPORT_MENU, CustomMediaTool3.Properties.Resources.Str_Media_Export);
        }
        /// <summary>
        /// The hook is attached here because the HwndSource exists only once the native window has
        /// been created.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            hwndSource = PresentationSource.FromVisual(this) as HwndSource;
            if (hwndSource != null)
                hwndSource.AddHook(new HwndSourceHook(this.hwndSourceHook));
        }
        private IntPtr hwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Returning zero without setting handled lets every system command, including this
            // one, continue to default processing.
            if (msg == WM_SYSCOMMAND && wParam.ToInt32() == EXPORT_MENU)
                App.Current.Model.Save();
            return IntPtr.Zero;
        }

        //MediaNameにスペースを追加した時に、Mediaの正しさをチェックする
        public class UserMediaNameValidationRule : ValidationRule
        {
            public int MaxLength { get; set; }

            /// <summary>
            /// The first character must be a letter, digit or listed symbol, and later ones may
            /// also be whitespace, so "A 4" passes and " A" fails.
            /// </summary>
            private readonly Regex UserMediaRegex = new Regex(@"^[a-zA-Z0-9#%&()+*/'-][a-zA-Z0-9#%&()+*/'\s-]*$");
            public UserMediaNameValidationRule() : base() {}
            public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
            {
                if (!(value is string ))
                    return new ValidationResult(false, @"input value should be a string");
                string s = value as string;

                if (!UserMediaRegex.IsMatch(s))
                    return new ValidationResult(false, @"input value should be a string");

                return ValidationResult.ValidResult;
            }
        }
        private void txtUserMediaName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox is null) return;

            // Builds the text as it would be after the input replaces the selection: "AB" with "B"
            // selected and input "C" gives "AC".
            var text = textbox.Text.Remove(textbox.SelectionStart, textbox.SelectionLength)
                                    .Insert(textbox.SelectionStart, e.Text);

            //(1)用紙名がルール違反かどうか判定
            e.Handled = !App.Current.UserMediaRegex.IsMatch(text);
        }
        private void txtUserMediaName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var txtbox = sender as TextBox;
            string s = txtbox.Text;

            //(2)最後に入力されたのがスペースの場合は無視する。 
            if (s.Length == 0 || s.Last() == ' ')
            {
                // Only the last character of the whole text is checked, not the one before the
                // caret.
                if (e.Key == Key.Space)
                    e.Handled = true;
            }
        }

        //.コピペ禁止にする
        private void txtUserMediaName_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Only Paste is cancelled; other commands pass through.
            if (e.Command == System.Windows.Input.ApplicationCommands.Paste)
                e.Handled = true;
        }
    }
}
