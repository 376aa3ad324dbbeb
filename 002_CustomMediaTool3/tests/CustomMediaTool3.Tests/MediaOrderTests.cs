using System.Linq;
using CustomMediaTool3;
using Xunit;

namespace CustomMediaTool3.Tests
{
  public class MediaOrderTests
  {
    // LoadMediaList orders the media by UINumber with this comparer; disabled media carry -1.
    [Fact]
    public void UINumberOrderPutsNegativesLast()
    {
      var order = new[] { 5, -1, 4, 3, 2, 1 }.OrderBy(x => x, new EmptyStringsAreLast());

      Assert.Equal(new[] { 1, 2, 3, 4, 5, -1 }, order);
    }
  }
}
