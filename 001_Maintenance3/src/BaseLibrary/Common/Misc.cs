using System.Windows;
using System.Windows.Threading;

namespace BaseLibrary.Common
{
    class Misc
    {
        public static Visibility IsDebug
        {
            get
            {
#if DEBUG
		        return Visibility.Visible;
#else
                return Visibility.Collapsed;
#endif
            }
        }
    }
}
