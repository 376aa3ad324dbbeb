using System.Linq;
using System.Reflection;
using CustomMediaTool3.Properties;
using Xunit;

namespace CustomMediaTool3.Tests
{
  public class ResourcesTests
  {
    // Every message and label reads its text through the ResourceManager named
    // CustomMediaTool3.Properties.Resources; a key or resource missing there breaks it.
    [Fact]
    public void EveryResourcesKeyHasItsText()
    {
      var keys = typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
        .Where(x => x.PropertyType == typeof(string));

      Assert.All(keys, x => Assert.False(string.IsNullOrEmpty((string)x.GetValue(null)), x.Name));
    }
  }
}
