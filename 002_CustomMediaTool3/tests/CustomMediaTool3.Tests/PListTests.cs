/*
 * Checks PList in three ways: a save and load round trip that keeps every value kind, a load that
 * fails on a file whose top element is not a dict, and a Clone that copies nested dictionaries.
 * The file tests use temp files that are deleted in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CustomMediaTool3;
using Xunit;

namespace CustomMediaTool3.Tests
{
  public class PListTests
  {
    [Fact]
    public void SaveThenLoadKeepsEveryValueType()
    {
      var file = Path.GetTempFileName();
      try
      {
        var nested = new PList { { "Name", "Glossy" }, { "Yes", true }, { "No", false } };
        // One entry per value kind, plus an array that mixes text, a number and a dict.
        var plist = new PList
        {
          { "Text", "4.1" },
          { "Number", -1 },
          { "Real", 1.5f },
          { "Dict", nested },
          { "Array", new List<object> { "a", 2, new PList { { "k", "v" } } } },
        };
        plist.Save(file);

        var loaded = new PList(file);
        Assert.Equal("4.1", loaded["Text"]);
        // Numbers must come back as the types saved, -1 as int and 1.5 as float; 1.5 is exact in
        // binary, so exact equality holds.
        Assert.Equal(-1, loaded["Number"]);
        Assert.Equal(1.5f, loaded["Real"]);
        Assert.IsType<PList>(loaded["Dict"]);
        Assert.Equal("Glossy", loaded["Dict"]["Name"]);
        Assert.Equal(true, loaded["Dict"]["Yes"]);
        Assert.Equal(false, loaded["Dict"]["No"]);
        List<object> array = loaded["Array"];
        Assert.Equal("a", array[0]);
        Assert.Equal(2, array[1]);
        Assert.Equal("v", ((PList)array[2])["k"]);
      }
      finally
      {
        File.Delete(file);
      }
    }

    [Fact]
    public void LoadWithoutTopDictFailsAndLeavesItEmpty()
    {
      var file = Path.GetTempFileName();
      try
      {
        // The top element is an array, not the dict that Load needs.
        File.WriteAllText(file, "<plist version=\"1.0\"><array/></plist>");
        // The entry already present shows that a failed Load still empties the PList.
        var plist = new PList { { "Old", 1 } };
        Assert.False(plist.Load(file));
        Assert.Empty(plist);
      }
      finally
      {
        File.Delete(file);
      }
    }

    [Fact]
    public void CloneCopiesNestedDictionaries()
    {
      var plist = new PList { { "MediaName", new PList { { "en", "Glossy" } } }, { "UINumber", 1 } };

      // Clone must copy nested dictionaries too: a change inside the clone's MediaName must leave
      // the original's unchanged.
      var clone = (PList)plist.Clone();
      clone["MediaName"]["en"] = "Changed";
      clone["UINumber"] = 2;

      Assert.Equal("Glossy", plist["MediaName"]["en"]);
      Assert.Equal(1, plist["UINumber"]);
    }
  }
}
