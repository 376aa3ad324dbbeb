/*
 * Runs PaperDefTool.exe from this assembly's folder, passing CmdArg as one escaped argument, and
 * shows its progress by reading its standard output. A line "ProgressMax=N" sets the maximum, each
 * "Result=" line adds one to the value, and an "End" line or the end of the stream clears
 * Processing. These properties raise PropertyChanged, and the window is its own DataContext. A
 * window hook also takes WM_USER messages carrying current and maximum values and writes them
 * straight to MyMarquee. Closing is refused while Processing is true; after that the process is
 * killed and disposed.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Interop;

namespace CustomMediaTool3
{
    /// <summary>
    /// ProgressDlg.xaml の相互作用ロジック
    /// </summary>
    public partial class ProgressDlg : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// WM_USER is the first message number that Win32 leaves free for private use; WndProc
        /// handles only this number.
        /// </summary>
        static readonly int WM_USER = 0x0400;
        private int progressValue = 0;

        /// <summary>
        /// Starts true, so the window cannot be closed before the tool reports its end.
        /// </summary>
        private bool processing = true;
        public bool Processing
        {
            get { return processing; }
            set
            {
                if (value.Equals(processing)) return;
                processing = value;
                NotifyPropertyChanged();
            }
        }
        /// <summary>
        /// Used until the tool prints its own ProgressMax line.
        /// </summary>
        private int progressMax = 10;
        public int ProgressMax
        {
            get { return progressMax; }
            set
            {
                if (value.Equals(progressMax)) return;
                progressMax = value;
                NotifyPropertyChanged();
            }
        }
        public int ProgressValue
        {
            get { return progressValue; }
            set
            {
                if (value.Equals(progressValue)) return;
                progressValue = value;
                NotifyPropertyChanged();
            }
        }
        public string CmdArg { get; set; }
        private Process Process { get; set; }

        /// <summary>
        /// Group 1 holds the digits after "ProgressMax="; e.g. "ProgressMax=120" gives 120.
        /// </summary>
        Regex regexMaxValue = new Regex(@"^ProgressMax=([0-9]*)");
        /// <summary>
        /// Matches only the prefix; whatever follows "Result=" is ignored.
        /// </summary>
        Regex regexCurrentValue = new Regex(@"^Result=");
        /// <summary>
        /// Anchored at both ends, so only a line that is exactly "End" matches.
        /// </summary>
        Regex regexEnd = new Regex(@"^End$");

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Read afresh on each call; it is IntPtr.Zero until the window's Win32 handle exists.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return new WindowInteropHelper(this).Handle;
            }
        }
        /// <summary>
        /// Matches a run of backslashes followed by a double quote, so the backslashes can be
        /// escaped together with the quote.
        /// </summary>
        private readonly Regex _commandLineEscapePattern = new Regex(@"(\\*)""");
        private readonly Regex _lastBackSlashPattern = new Regex(@"(\\+)$");

        public ProgressDlg()
        {
            InitializeComponent();

            this.DataContext = this;
            // The hook is added on Loaded because the HwndSource for the window exists only once
            // the window is shown.
            this.Loaded += (o, e) =>
            {
                var hWnd = new WindowInteropHelper(this).Handle;
                HwndSource.FromHwnd(hWnd).AddHook(new HwndSourceHook(WndProc));
            };
        }

        /// <summary>
        /// The sender puts the current value in wParam and the maximum in lParam; the message is
        /// marked handled, and the bar is updated later through the dispatcher.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_USER)
            {
                handled = true;

                var max = (int)lParam;
                var current = (int)wParam;

                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                {
                    MyMarquee.Maximum = max;
                    MyMarquee.Value = current;
                }));
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// The tool must sit in the same folder as this assembly.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var cmd = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\PaperDefTool.exe";

            StartProcess(cmd, EncodeCommandLineValue(CmdArg));
        }

        /// <summary>
        /// Escapes the value for Windows command-line parsing. Backslashes before a quote are
        /// doubled and the quote gets its own backslash. A value with a space or tab is wrapped in
        /// quotes, with its trailing backslashes doubled so they don't escape the closing quote.
        /// E.g. a"b becomes a\"b, and C:\My Dir\ becomes "C:\My Dir\\". A null or empty value gives
        /// "", so the tool gets no argument.
        /// </summary>
        private string EncodeCommandLineValue(string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                return "";
            }
            var requiresQuoting = value.IndexOfAny(new[] { ' ', '\t' }) != -1;
            value = _commandLineEscapePattern.Replace(value, @"$1\$&");
            if (requiresQuoting)
            {
                value = '"' + _lastBackSlashPattern.Replace(value, @"$1$1") + '"';
            }
            return value;
        }

        private void StartProcess(string cmd, string arg)
        {
            Process = new Process();
            Process.StartInfo.CreateNoWindow = true;
            Process.StartInfo.FileName = cmd;
            Process.StartInfo.Arguments = arg;

            // Output redirection requires UseShellExecute to be false.
            Process.StartInfo.UseShellExecute = false;
            Process.StartInfo.RedirectStandardOutput = true;

            // The handler is attached before Start, and BeginOutputReadLine can only be called
            // once the process has started.
            Process.OutputDataReceived += process_DataReceived;
            Process.Start();

            Process.BeginOutputReadLine();
        }
        /// <summary>
        /// Raised on a background thread, not the UI thread, once per output line.
        /// </summary>
        void process_DataReceived(object sender, DataReceivedEventArgs e)
        {
            var line = e.Data;

            // A null line marks the end of the output stream: the tool has ended, with or without
            // its "End" line, so the dialog may close.
            if (line == null)
            {
                Processing = false;
                return;
            }

            if (regexMaxValue.IsMatch(line))
            {
                var match = regexMaxValue.Match(line);
                var value = int.Parse(match.Groups[1].Value);

                ProgressMax = value;
            }
            else if (regexCurrentValue.IsMatch(line))
            {
                // One step per "Result=" line, whatever text follows it.
                ProgressValue++;
            }
            else if (regexEnd.IsMatch(line))
            {
                Processing = false;
            }
            Console.WriteLine(e.Data);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // データ処理中はウィンドウを閉じない。
            if (Processing == true)
            {
                e.Cancel = true;
                return;
            }

            // An InvalidOperationException from Kill, Close or Dispose is swallowed, and the calls
            // after the one that threw are skipped.
            try
            {
                if (Process != null)
                {
                    Process.Kill();
                    Process.Close();
                    Process.Dispose();
                }
            }
            catch (InvalidOperationException)
            {
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, e.g. "ProgressValue".
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
