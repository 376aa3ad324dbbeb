/*
 * Two PrinterSpecifies helpers: one reads a string through ExFunctions, returning empty on
 * failure; the other uses it to fetch the print-document command, splits it at the first '/' into
 * program and arguments, starts that process and waits for it to become idle.
 */
using PRIVARA.OrderController.PIC;
using System;
using System.Diagnostics;
using System.Text;

namespace PRIVARA.OrderController.PrinterInterface.Utilities.PIC
{
    static class PrinterSpecifiesExtensions
    {
        public static string GetString<T>(this ExFunctions in_ext, StringID in_id, T in_value) where T : struct
        {
            var sType = new StringType();
            if (in_ext.GetString(ref sType, in_id, in_value) != Error.SUCCESS)
            {
                return string.Empty;
            }

            return sType.pBuffer;
        }

        /// <summary>
        /// open printer setup window
        /// </summary>
        /// <param name="in_ps"></param>
        /// <returns></returns>
        public static Process PrinterWindow(this PrinterSpecifies in_ps)
        {
            // An empty or failed lookup returns null without starting anything.
            var path = in_ps.pExFunctions.GetString(StringID.GETPATH, GetPath.GET_PRINT_DOCUMENT);
            if (!string.IsNullOrEmpty(path))
            {
                // Cuts one character before the slash as well. For "app.exe /x", IndexOf gives 8,
                // so file is "app.exe" and op is "/x". A path without '/' makes the length
                // negative and Substring throws.
                var file = path.Substring(0, path.IndexOf('/') - 1);
                var op = path.Substring(path.IndexOf('/'));
                var process = Process.Start(file, op);
                process.WaitForInputIdle();
                return process;
            }

            return null;
        }
    }
}
