/*
 * Lists the files in a folder whose extension matches one of the given extensions, ignoring case,
 * as full paths. A missing folder yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using System.Drawing.Imaging;


namespace PSMSDK.PSMSDKWrapper
{
    public static class UtilImage
    {
        public class ImageInfo
        {
            public string Path { get; set; }
        }

        public static IList<ImageInfo> GetImages(string folderPath, string[] supportExts)
        {
            if (!Directory.Exists(folderPath))
            {
                return new List<ImageInfo>();
            }

            DirectoryInfo diAttach = new DirectoryInfo(folderPath);
            return diAttach.GetFiles()
                .Where(f => supportExts.Contains(f.Extension, StringComparer.OrdinalIgnoreCase))
                .Select(f => {
                    return new ImageInfo() { Path = f.FullName };
                }).ToList();
        }
    }
}
