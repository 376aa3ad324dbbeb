// Stand-in for PaperDefTool.exe, the printer driver's tool that takes the media definition INI
// written by CustomMediaTool3's Send and registers the media with the driver. There is no driver
// here, so this stand-in only reads the INI and reports each [UINumberN] section in the line
// format that ProgressDlg parses: "ProgressMax=N", one "Result=" line per section, then "End".
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PaperDefTool
{
  public static class Program
  {
    public static int Main(string[] args)
    {
      int exitCode = 0;
      var sections = new List<Dictionary<string, string>>();
      try
      {
        Dictionary<string, string> section = null;
        // The INI is UTF-16; a byte order mark, if any, still decides the encoding.
        foreach (var line in File.ReadAllLines(args[0], Encoding.Unicode))
        {
          var text = line.Trim();
          if (text.StartsWith("[") && text.EndsWith("]"))
          {
            var name = text.Substring(1, text.Length - 2);
            section = name.StartsWith("UINumber") ? new Dictionary<string, string> { { "", name } } : null;
            if (section != null)
            {
              sections.Add(section);
            }
          }
          else if (section != null && text.Contains("="))
          {
            var at = text.IndexOf('=');
            section[text.Substring(0, at)] = text.Substring(at + 1);
          }
        }
      }
      catch (Exception e)
      {
        Console.Error.WriteLine(e.Message);
        exitCode = 1;
      }

      Console.WriteLine("ProgressMax=" + sections.Count);
      foreach (var section in sections)
      {
        string id;
        string name;
        section.TryGetValue("MediaDefinition", out id);
        section.TryGetValue("MediaName_en", out name);
        Console.WriteLine("Result=" + section[""] + "," + id + "," + name);
      }
      Console.WriteLine("End");
      return exitCode;
    }
  }
}
