/*
 * Checks that ToFormattedString puts the delimiter only between items and gives an empty string
 * for none.
 */
using Xunit;

public class StringExtensionsTest : GameTest
{
	[Fact]
	public void JoinsWithTheDelimiterAndGivesEmptyForNone()
	{
		Assert.Equal("1, 2, 3", new[] { 1, 2, 3 }.ToFormattedString(", "));
		Assert.Equal("a", new[] { "a" }.ToFormattedString("-"));
		Assert.Equal("", new int[0].ToFormattedString(", "));
	}
}
