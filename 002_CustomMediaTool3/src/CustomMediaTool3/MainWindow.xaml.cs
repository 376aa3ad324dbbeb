using System.Windows;

namespace CustomMediaTool3
{
  /// <summary>
  /// The operator build's window (App_StartupMainWindow): edits every field of the media list and sends
  /// it to the driver; its controls invoke the commands of App.Current.Model.
  /// </summary>
  public partial class MainWindow : Window
  {
    public MainWindow()
    {
      InitializeComponent();
      App.Current.Model.InitialLoading();
      this.DataContext = App.Current.Model;
    }
  }
}
