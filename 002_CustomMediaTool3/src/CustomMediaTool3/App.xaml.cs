using BaseLibrary.Common;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Markup;

namespace CustomMediaTool3
{
  /// <summary>
  /// App.xaml の相互作用ロジック
  /// </summary>
  public partial class App : Application
  {
    static Mutex mutex = new Mutex(false, "SLD500MediaConfigTool");

    public string AppTitle { get { return CustomMediaTool3.Properties.Resources.Str_AppTitle; } }
    public string PrinterDefaultName { get { return "MIVOLIX SL-D500 Series"; } }
    public string InitDotPaperName { get; set; }
    public readonly string DefaultDotPaperName = "Resource\\DefaultPaperDefinition.paper";
    public bool IsGod { get; private set; }
    public readonly int UnUseItemNum = -1;
    public readonly int PaperDefineMax = 100;
    public readonly int PaperRegistMax = 10;
    public readonly int UserDefinePaperMax = 20;
    public readonly int UserMediaIDMin = 880;
    public readonly int UserMediaIDMax = 899;
    public readonly int LocalMediaIDMin = 770;
    public readonly int LocalMediaIDMax = 799;
    public readonly Regex UserMediaRegex = new Regex(@"^[a-zA-Z0-9#%&()+*/'-][a-zA-Z0-9#%&()+*/'\s-]*$");

    public readonly string[] InkDutyLevel = new string[] { "Draft", "Normal", "Quality" };

    public MainWindowViewModel Model { get; } = new MainWindowViewModel();

    public CultureInfo Culture { get; set; } = CultureInfo.CurrentUICulture;

    [STAThread]
    public static void Main(string[] args)
    {
      bool IsOperator;
#if OPERATOR
      IsOperator = true;
#else
            IsOperator = false;
#endif
      args = args.Concat(new string[] { "" }).ToArray();

      if (mutex.WaitOne(0, false) == false)
      {
        MessageBox.Show("cannot run more than one instance.", "Mivolix SL-D500 Series Maintenance tool", MessageBoxButton.OK, MessageBoxImage.Exclamation);
        mutex.Close();
        mutex = null;
        return;
      }

      var options = new string[] { "/m", "/M", "/l", "/L", "/p", "/P" }
        .ToDictionary(x => x.Substring(1), x => args.SkipWhile(y => y != x).Skip(1).FirstOrDefault());
      foreach (var option in options)
      {
        if (string.Compare(option.Key, "l", true) == 0 && string.IsNullOrEmpty(option.Value) == false)
        {
          try
          {
            int lcid = Convert.ToInt32(option.Value, 16);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(lcid, true);
          }
          catch
          {
          }
        }
      }

      var app = new App();

      app.InitializeComponent();

      if (IsOperator == false)
      {
        app.Startup += new StartupEventHandler(App_StartupMainWindowSub);
      }
      else
      {
        app.Startup += new StartupEventHandler(App_StartupMainWindow);
      }
      app.Run();
    }

    private void Application_Exit(object sender, ExitEventArgs e)
    {
      if (mutex != null)
      {
        mutex.ReleaseMutex();
        mutex.Close();
      }
    }

    static void App_StartupMainWindow(object sender, StartupEventArgs e)
    {
      var window = new MainWindow();
      window.Show();
    }

    static void App_StartupMainWindowSub(object sender, StartupEventArgs e)
    {
      var window = new MainWindowSub();
      window.Show();
    }

    private void Application_Startup(object sender, StartupEventArgs e)
    {
      string[] args = e.Args.Concat(new string[] { "" }).ToArray();
      var options = new string[] { "/l", "/L", "/d", "/D" }
        .ToDictionary(x => x.Substring(1), x => args.SkipWhile(y => y != x).Skip(1).FirstOrDefault());
      foreach (var option in options)
      {
        if (string.Compare(option.Key, "l", true) == 0 && string.IsNullOrEmpty(option.Value) == false)
        {
          try
          {
            int lcid = Convert.ToInt32(option.Value, 16);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(lcid, true);
          }
          catch
          {
          }
        }
        if (string.Compare(option.Key, "d", true) == 0 && string.IsNullOrEmpty(option.Value) == false)
        {
          this.InitDotPaperName = option.Value;
        }
      }

      FrameworkElement.LanguageProperty.OverrideMetadata(
              typeof(FrameworkElement),
              new FrameworkPropertyMetadata(
                      System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag)));
      this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.IetfLanguageTag);
      this.DisplayLang = System.Threading.Thread.CurrentThread.CurrentUICulture.Parent.Name;
      this.IsGod = ConfigurationManager.AppSettings["mode"] == "God";
    }

    public string DisplayLang { get; private set; }

    public System.Windows.Markup.XmlLanguage Language { get; private set; }

    public static new App Current
    {
      get { return Application.Current as App; }
    }

    public string SelectFile(string title, string in_initFolder = null, string in_filter = null)
    {
      var ofd = new System.Windows.Forms.OpenFileDialog();
      ofd.FileName = "";
      if (string.IsNullOrEmpty(in_initFolder) == false)
      {
        ofd.InitialDirectory = in_initFolder;
      }
      if (string.IsNullOrEmpty(title) == false)
      {
        ofd.Title = title;
      }
      ofd.DefaultExt = "*.*";
      if (string.IsNullOrEmpty(in_filter) == false)
      {
        ofd.Filter = in_filter;
      }
      else
      {
        ofd.Filter = "*.*|*.*";
      }
      if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        return ofd.FileName;
      }
      return null;
    }

    public string SelectSaveFile(string title, string in_initFolder = null, string in_filter = null, string in_filename = null, string in_title = null)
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
      if (string.IsNullOrEmpty(in_title) == false)
      {
        sfd.Title = in_title;
      }

      if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        return sfd.FileName;
      }
      return null;
    }

    public void GetPrinterList(ref List<string> printerList, string modelname = "MIVOLIX SL-D500 Series")
    {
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
            Console.WriteLine(e.Message);
          }
        }
      }
    }
  }
}
