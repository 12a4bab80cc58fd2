/*
 * Saves five settings of TaoBaoCrawler.Default, overwrites them in memory and reloads, expecting
 * the saved values back. Parallelization is off for the whole assembly, which keeps tests that
 * change the shared Default settings, as this one and the client test do, from running at once.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TaoBaoCrawler.Tests
{
	public class SettingsTests
	{
		[Fact]
		public void SavedSettingsComeBackAfterReload()
		{
			var settings = TaoBaoCrawler.Default;
			settings.UserName = "shop-owner";
			settings.DoMain = "http://127.0.0.1:1/";
			settings.UniacId = "42";
			settings.IsMerch = "1";
			settings.Url = "http://127.0.0.1:1/api";
			settings.Save();
			settings.UserName = settings.DoMain = settings.UniacId = settings.IsMerch = settings.Url = "changed";
			settings.Reload();
			Assert.Equal("shop-owner", settings.UserName);
			Assert.Equal("http://127.0.0.1:1/", settings.DoMain);
			Assert.Equal("42", settings.UniacId);
			Assert.Equal("1", settings.IsMerch);
			Assert.Equal("http://127.0.0.1:1/api", settings.Url);
		}
	}
}
