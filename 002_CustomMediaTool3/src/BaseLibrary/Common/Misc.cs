namespace BaseLibrary.Common
{
    class Misc
    {
        public static System.Windows.Visibility IsDebug
        {
            get
            {
#if DEBUG
                return System.Windows.Visibility.Visible; 
#else
                return System.Windows.Visibility.Collapsed;
#endif
            }
        }
    }

}
