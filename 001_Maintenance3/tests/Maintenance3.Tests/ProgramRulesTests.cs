/*
 * Checks program rules that need no printer: AppConfig's per-serial dates and their file,
 * ErrorTableParser's code ranges, code lists and time conversion, and MediaInfo's ID mapping,
 * cloning and equality. The AppConfig tests point XDG_CONFIG_HOME at a new temp folder. They also
 * clear AppConfig's private static dictionary through reflection, so AppConfig behaves as after a
 * restart. Both changes affect the whole process, so these tests depend on xUnit running the
 * methods of one class one after another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Maintenance3;
using Xunit;

namespace Maintenance3.Tests
{
    public class ProgramRulesTests
    {
        [Fact]
        public void AppConfigSavesTheDatesToTheApplicationDataFileAndReadsThemBack()
        {
            string appData = Path.Combine(Path.GetTempPath(), "Maintenance3.Tests." + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            // The dates are held in one static dictionary; emptying it stands for a new start.
            var dates = (Dictionary<string, string>)typeof(AppConfig).GetField("dict", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            dates.Clear();
            // With the dictionary empty and no file in the new folder, an unknown serial gives
            // null, not an empty string.
            Assert.Null(AppConfig.Instance.GetDateProperty("SN-A"));

            // The date is saved as its ToString text, which keeps seconds but no fractions, so a
            // value with whole seconds parses back equal in the same culture.
            var lastMainte = new DateTime(2024, 5, 6, 7, 8, 9);
            AppConfig.Instance.SetDateProperty("SN-A", lastMainte.ToString());
            AppConfig.Instance.SetDateProperty("SN-B", lastMainte.AddDays(1).ToString());
            // Clearing after Save forces the next reads to come from the file instead of memory.
            AppConfig.Instance.Save();
            dates.Clear();

            // The file is expected in a Maintenance3 subfolder of the folder named by
            // XDG_CONFIG_HOME.
            Assert.True(File.Exists(Path.Combine(appData, "Maintenance3", "Maintenance3.properties")));
            Assert.Equal(lastMainte, DateTime.Parse(AppConfig.Instance.GetDateProperty("SN-A")));
            Assert.Equal(lastMainte.AddDays(1), DateTime.Parse(AppConfig.Instance.GetDateProperty("SN-B")));
            Assert.Null(AppConfig.Instance.GetDateProperty("SN-C"));
            Directory.Delete(appData, true);
        }

        [Fact]
        public void AppConfigSaveBeforeAnyDateWasReadKeepsTheSavedDates()
        {
            string appData = Path.Combine(Path.GetTempPath(), "Maintenance3.Tests." + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            string file = Path.Combine(appData, "Maintenance3", "Maintenance3.properties");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // One saved entry, written in the file's parenthesised serial=value form.
            File.WriteAllText(file, "(SN-A=2024/05/06 7:08:09)");
            ((Dictionary<string, string>)typeof(AppConfig).GetField("dict", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();

            // Save runs while nothing has been read into the emptied dictionary; the file's
            // entries must survive unchanged rather than be overwritten by an empty set.
            AppConfig.Instance.Save();

            Assert.Equal("(SN-A=2024/05/06 7:08:09)", File.ReadAllText(file));
            Directory.Delete(appData, true);
        }

        [Fact]
        public void ErrorTableParserSortsEventsByTheirRanges()
        {
            // Warnings run from 10000 through 19999: both ends are inside, 9999 and 20000 are
            // outside; fatal errors begin at 30000.
            Assert.False(ErrorTableParser.IsWarning(9999));
            Assert.True(ErrorTableParser.IsWarning(10000));
            Assert.True(ErrorTableParser.IsWarning(19999));
            Assert.False(ErrorTableParser.IsWarning(20000));
            Assert.False(ErrorTableParser.IsFatalError(29999));
            Assert.True(ErrorTableParser.IsFatalError(30000));
        }

        [Fact]
        public void ErrorTableParserKnowsTheInkAndMaintenanceBoxCodes()
        {
            // Ink errors are a list, not a range: 22202, 22203, 22207 and 22208 count, but 22204
            // between them does not. The simulated SDK raises 12201 for low ink and 22202 for ink
            // end, both inside these sets.
            Assert.All(new[] { 22202, 22203, 22207, 22208 }, code => Assert.True(ErrorTableParser.IsInkError(code)));
            Assert.False(ErrorTableParser.IsInkError(22204));
            Assert.True(ErrorTableParser.IsInkWarning(12201));
            Assert.False(ErrorTableParser.IsInkWarning(12202));
            // Maintenance-box codes are 22401 to 22404, plus the warning 12401; the ink warning
            // 12201 is not counted as a box warning.
            Assert.All(new[] { 22401, 22402, 22403, 22404 }, code => Assert.True(ErrorTableParser.IsMntInkError(code)));
            Assert.False(ErrorTableParser.IsMntInkError(22405));
            Assert.True(ErrorTableParser.IsMntInkWarning(12401));
            Assert.False(ErrorTableParser.IsMntInkWarning(12201));
        }

        [Fact]
        public void ErrorTableParserTurnsSecondsSince1970IntoLocalTime()
        {
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Seconds count from the Unix epoch in UTC and the result is local time: 86400 seconds
            // is one day later, shifted by the local offset.
            Assert.Equal(epoch.AddSeconds(86400).ToLocalTime(), ErrorTableParser.getTime(86400));
            // Out of range: the base time comes back unconverted.
            Assert.Equal(new DateTime(1970, 1, 1), ErrorTableParser.getTime(long.MaxValue));
        }

        [Fact]
        public void MediaInfoMapsFirmwareAndDriverIdsBothWays()
        {
            // The mapping is a table, not an offset: firmware 0x0001 gives driver 0x2c0, but
            // 0x0032 gives 0x2c1 and 0x0051 gives 0x2d1.
            var pairs = new[] { (0x0000, 0x2bf), (0x0001, 0x2c0), (0x0032, 0x2c1), (0x0051, 0x2d1) };
            foreach (var (firmId, driverId) in pairs)
            {
                Assert.Equal(driverId, new MediaInfo() { FirmID = firmId }.DriverID);
                Assert.Equal(firmId, new MediaInfo() { DriverID = driverId }.FirmID);
            }
        }

        [Fact]
        public void MediaInfoEqualsComparesEveryField()
        {
            var roll = new MediaInfo() { FirmID = 0x51, Name = "Glossy", Remaining = 50, Width = 152 };
            // Clone gives a separate object that compares equal, so == and Equals(object) compare
            // fields, not references; changing Remaining alone then breaks equality.
            MediaInfo copy = (MediaInfo)roll.Clone();
            Assert.True(roll == copy);
            Assert.True(roll.Equals((object)copy));

            copy.Remaining = 49;
            Assert.True(roll != copy);
            // A comparison with null on either side gives an answer without throwing, and two
            // nulls are equal.
            Assert.False(roll == null);
            Assert.False(roll.Equals(null));
            Assert.True((MediaInfo)null == null);
        }
    }
}
