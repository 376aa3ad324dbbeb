using System;
using System.Globalization;
using System.Windows.Data;

namespace CustomMediaTool3.Utils
{
  /// <summary>
  /// Hands a MultiBinding's values on as one object[] command parameter, in binding order.
  /// </summary>
  public class MultiParameterConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      return values.Clone();
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
