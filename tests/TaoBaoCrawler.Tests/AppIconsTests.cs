using Xunit;

namespace TaoBaoCrawler.Tests
{
	public class AppIconsTests
	{
		/// <summary>
		/// GetIcon256 is left out: Mono's System.Drawing skips every 256-pixel icon entry.
		/// </summary>
		[Fact]
		public void EachIconHasItsSize()
		{
			Assert.Equal(32, AppIcons.GetIcon32().Width);
			Assert.Equal(64, AppIcons.GetIcon64().Height);
			Assert.Equal(128, AppIcons.GetIcon128().Width);
		}
	}
}
