/*
 * Starts the tool as a single instance, applies command-line options, and hosts the shared view
 * model and helpers that other windows call. Main takes a named system mutex without waiting and
 * returns at once if another process holds it. It then reads /l and /p, creates the App, and runs
 * it. The Startup handler shows MainWindow, and the Exit handler releases the mutex.
 * GetPrinterList asks WMI for printers whose driver name matches. SelectSaveFile wraps a Windows
 * Forms save dialog and returns the chosen path or null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;

namespace Maintenance3
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Named mutex seen by every process. It is created unowned, so only the WaitOne in Main
        /// takes ownership. It is set to null on the path where another instance holds it, and
        /// Application_Exit checks for that before releasing.
        /// </summary>
        static Mutex mutex = new Mutex(false, "SLD500MaintenanceTool");

        public static string AppTitle { get { return Maintenance3.Properties.Resources.Str_AppTitle; } }

        /// <summary>
        /// One view model for the whole run. Other windows, such as PrinterSetup, reach it through
        /// App.Current.Model rather than making their own.
        /// </summary>
        public MainWindowViewModel Model { get; } = new MainWindowViewModel();

        /// <summary>
        /// The printer named by /p, selected once when MainWindow loads.
        /// </summary>
        public string InitSelectPrinterName { get; set; }

        /// <summary>
        /// The assembly's product name, which names the saved log file.
        /// </summary>
        public string AsmProduct
        {
            // Read from the attribute each time the property is got; nothing is cached.
            get { return Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyProductAttribute>().Product; }
        }

        /// <summary>
        /// Hides Application.Current so callers get the typed App; the cast yields null if the
        /// running Application is not an App.
        /// </summary>
        public static new App Current
        {
            get { return Application.Current as App; }
        }

        /// <summary>
        /// /l takes the UI culture as a hex LCID (e.g. /l 409), /p the printer to select at start.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // Appends an empty string to the arguments. With it, a trailing switch such as args
            // {"/p"} maps to "" instead of null, and the IsNullOrEmpty checks below skip both.
            args = args.Concat(new string[] { "" }).ToArray();

            // A timeout of 0 tests and takes ownership at once. False means another process owns
            // the name, so this one shows a message and exits before any window exists.
            if (mutex.WaitOne(0, false) == false)
            {
                MessageBox.Show("cannot run more than one instance.", "Mivolix SL-D500 Series Maintenance tool", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                mutex.Close();
                mutex = null;
                return;
            }

            string printerName = null;
            // Maps "l", "L", "p" and "P" to the argument that follows the first exact match of
            // each switch. For example, args {"/P", "printer1", ""} give P→"printer1" and p→null.
            // Case variants are separate keys, so when both "/p" and "/P" are given, each one is
            // applied and the later one applied sets printerName.
            var options = new string[] { "/l", "/L", "/p", "/P" }
                .ToDictionary(x => x.Substring(1), x => args.SkipWhile(y => y != x).Skip(1).FirstOrDefault());
            foreach (var option in options)
            {
                if (string.Compare(option.Key, "l", true) == 0 && string.IsNullOrEmpty(option.Value) == false)
                {
                    try
                    {
                        // The value is read as hexadecimal, so "409" becomes 1033. A malformed
                        // value or an unknown LCID throws and is swallowed, which leaves the
                        // default UI culture. The culture is set on this thread before
                        // InitializeComponent, so resources loaded afterwards follow it.
                        int lcid = Convert.ToInt32(option.Value, 16);
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(lcid, true);
                    }
                    catch
                    {
                    }
                }
                if (string.Compare(option.Key, "p", true) == 0 && string.IsNullOrEmpty(option.Value) == false)
                {
                    printerName = option.Value;
                }
            }

            // The printer name is stored before Run so that MainWindow, created in Startup, can
            // read it.
            var app = new App();
            app.InitSelectPrinterName = printerName;
            app.InitializeComponent();
            // Blocks until the application shuts down.
            app.Run();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The main window is created here rather than in the constructor, so
            // InitSelectPrinterName is already set when it loads.
            var window = new MainWindow();
            window.Show();
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // Skips release when Main gave up the mutex. ReleaseMutex must be called by the thread
            // that owns it.
            if (mutex != null)
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        /// <summary>
        /// Returns the full chosen path, or null on cancel. Empty or null arguments leave the
        /// dialog's defaults, except the filter, which falls back to all files.
        /// </summary>
        public string SelectSaveFile(string title, string in_initFolder = null, string in_filter = null, string in_filename = null)
        {
            var sfd = new System.Windows.Forms.SaveFileDialog();
            if (string.IsNullOrEmpty(in_initFolder) == false)
            {
                sfd.InitialDirectory = in_initFolder;
            }
            if (string.IsNullOrEmpty(title) == false)
            {
                sfd.Title = title;
            }
            if (string.IsNullOrEmpty(in_filter) == false)
            {
                sfd.Filter = in_filter;
            }
            else
            {
                sfd.Filter = "*.*|*.*";
            }
            if (string.IsNullOrEmpty(in_filename) == false)
            {
                sfd.FileName = in_filename;
            }

            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return sfd.FileName;
            }
            return null;
        }

        /// <summary>
        /// Fills printerList with the Windows printers whose driver is the series' driver.
        /// </summary>
        public void GetPrinterList(ref List<string> printerList, string modelname = "MIVOLIX SL-D500 Series")
        {
            // Clears the list first so the caller's list can be reused. On a WMI error, the list
            // keeps the printers added before the failure.
            printerList.Clear();
            using (System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(string.Format("SELECT * from Win32_Printer ")))
            {
                using (var coll = searcher.Get())
                {
                    try
                    {
                        foreach (System.Management.ManagementObject printer in coll)
                        {
                            string driverName = printer.Properties["DriverName"].Value.ToString();
                            if (string.IsNullOrEmpty(driverName) == false)
                            {
                                // Exact, case-sensitive match of the driver name against
                                // modelname.
                                if (string.Compare(driverName, modelname) == 0)
                                {
                                    string name = printer.Properties["Name"].Value.ToString();
                                    if (string.IsNullOrEmpty(name) == false)
                                    {
                                        printerList.Add(name);
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Management.ManagementException e)
                    {
                        // Only ManagementException is caught, and it is just written to the
                        // console; other exceptions propagate to the caller.
                        Console.WriteLine(e.Message);
                    }
                }
            }
        }
    }
}
