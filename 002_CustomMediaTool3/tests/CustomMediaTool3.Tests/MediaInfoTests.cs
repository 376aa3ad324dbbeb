/*
 * Checks MediaInfo's Clone, its language fallback for Name and the change notice raised for
 * IccProfileName. Media builds a media whose names are "name-" plus each given language, with ink
 * duties of 90, 100 and 100.
 */
using System.Collections.Generic;
using System.Linq;
using CustomMediaTool3;
using Xunit;

namespace CustomMediaTool3.Tests
{
  public class MediaInfoTests
  {
    private static MediaInfo Media(string lang, params string[] langs)
    {
      return new MediaInfo
      {
        Lang = lang,
        NameList = langs.Select(x => new MediaName { Lang = x, Name = "name-" + x }).ToList(),
        InkDuty = new List<int?> { 90, 100, 100 },
      };
    }

    [Fact]
    public void CloneCopiesNamesAndInkDuty()
    {
      var media = Media("en", "en", "ja");

      // Changes to the clone must not reach the original, so the name list and the ink duty list
      // must be copied, not shared.
      var clone = (MediaInfo)media.Clone();
      clone.Name = "Copy";
      clone.InkDuty[1] = 50;

      Assert.Equal("name-en", media.Name);
      Assert.Equal("name-ja", media.NameList[1].Name);
      Assert.Equal(100, media.InkDuty[1]);
      Assert.Equal("Copy", clone.Name);
    }

    [Fact]
    public void CloneOfEmptyNameListGetsItsOwnList()
    {
      // With no names at all, Clone must still give the copy a list of its own.
      var media = Media("en");

      var clone = (MediaInfo)media.Clone();
      clone.NameList.Add(new MediaName { Lang = "en", Name = "Copy" });

      Assert.Empty(media.NameList);
    }

    [Fact]
    public void NameTakesLangThenEnglishThenEmpty()
    {
      // The media's own language wins; failing that, English; failing both, an empty string.
      Assert.Equal("name-ja", Media("ja", "en", "ja").Name);
      Assert.Equal("name-en", Media("de", "ja", "en").Name);
      Assert.Equal("", Media("de", "ja").Name);
    }

    [Fact]
    public void SettingIccProfilePathNotifiesIccProfileName()
    {
      var media = new MediaInfo();
      var changed = new List<string>();
      media.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

      // Only the path is set; IccProfileName is derived from it as its file-name part, and its
      // change must be announced too.
      media.IccProfilePath = System.IO.Path.Combine("dir", "Glossy.icc");

      Assert.Contains("IccProfileName", changed);
      Assert.Equal("Glossy.icc", media.IccProfileName);
    }
  }
}
