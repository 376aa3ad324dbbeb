/*
 * Extracts the shipped default paper package to a new temp folder and reads its
 * PaperDefinition.xml through PList. It checks the top fields, the fields of each media entry, and
 * that each media's Normal profile file is inside the package. The folder is deleted in finally
 * whether or not an assert fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using CustomMediaTool3;
using Xunit;

namespace CustomMediaTool3.Tests
{
  public class DefaultPaperDefinitionTests
  {
    // NewFile and InitialLoading open this package; LoadMediaList reads the fields checked here and
    // DoZip copies every media's profile, so each profile must be in the package.
    [Fact]
    public void ShippedPaperLoadsWithPListAndHoldsEveryMediaProfile()
    {
      var paper = Path.Combine(AppContext.BaseDirectory, "Resource", "DefaultPaperDefinition.paper");
      var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
      // ExtractToDirectory stops if a file it writes already exists, so a GUID-named folder keeps
      // each run apart.
      ZipFile.ExtractToDirectory(paper, dir);
      try
      {
        var plist = new PList();
        Assert.True(plist.Load(Path.Combine(dir, "PaperDefinition.xml")));
        // The format version must begin with 4 and a dot.
        Assert.Matches(@"^4\.", (string)plist["FormatVersion"]);
        Assert.False(string.IsNullOrEmpty((string)plist["DeviceID"]));
        Assert.False(string.IsNullOrEmpty((string)plist["MediaVersion"]));

        PList medias = plist["MediaDefinition"];
        Assert.NotEmpty(medias);
        foreach (var key in medias.Keys)
        {
          // Each media key must be an integer string; int.Parse throws on anything else and fails
          // the test.
          int.Parse(key);
          PList media = medias[key];
          Assert.IsType<int>(media["UINumber"]);
          Assert.IsType<int>(media["PaperLength"]);
          Assert.IsType<string>(media["MediaName"]["en"]);
          PList duty = media["InkDuty"];
          // Sorting makes the order in the file irrelevant; exactly these three duty keys must be
          // present, no more.
          Assert.Equal(new[] { "Draft", "Normal", "Quality" }, duty.Keys.OrderBy(x => x));
          // The Normal profile path is taken relative to the package root.
          Assert.True(File.Exists(Path.Combine(dir, (string)media["Profile"]["Normal"])));
        }
      }
      finally
      {
        Directory.Delete(dir, true);
      }
    }
  }
}
