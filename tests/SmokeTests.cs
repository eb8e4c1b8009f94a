using System.Text;
using Xunit;

namespace MelveNia.Tests
{
	public class SmokeTests
	{
		[Fact]
		public void UnicodeEscapeRoundTrips()
		{
			string escaped = StringHelper.UnicodeEscape("天気", false);
			Assert.Equal("天気", StringHelper.UnicodeUnescape(escaped));
		}
	}
}
