using System;
using System.Windows.Input;

namespace CustomMediaTool3.Utils
{
  /// <summary>
  /// ICommand that runs its handler; the command parameter is not used.
  /// </summary>
  public class RelayCommand : RelayCommand<object>
  {
    public RelayCommand(Action execute) : base(x => execute())
    {
    }
  }

  /// <summary>
  /// ICommand that runs its handler with the command parameter as T. It can always execute.
  /// </summary>
  public class RelayCommand<T> : ICommand
  {
    private readonly Action<T> execute;

    public RelayCommand(Action<T> execute)
    {
      this.execute = execute;
    }

    // CanExecute never changes, so nothing is ever raised.
    public event EventHandler CanExecuteChanged
    {
      add { }
      remove { }
    }

    public bool CanExecute(object parameter)
    {
      return true;
    }

    public void Execute(object parameter)
    {
      execute((T)parameter);
    }
  }
}
