/*
 * Checks that RestAPIClient.Client, aimed at the DoMain setting, sends back on a later request the
 * cookie a server set. After ChangClientUrl points it at another server, it no longer sends that
 * cookie there.
 */
using System.Collections.Generic;
using System.Net;
using RestSharp;
using Xunit;

namespace TaoBaoCrawler.Tests
{
	public class RestAPIClientTests
	{
		/// <summary>
		/// Records each request's cookie header and answers with the cookie "site" set to name.
		/// </summary>
		private static string Serve(string name, List<string> cookiesSeen)
		{
			return LocalServer.Start((request, response) =>
			{
				cookiesSeen.Add(request.Headers["Cookie"] ?? "");
				response.AppendCookie(new Cookie("site", name, "/"));
				return "";
			});
		}

		[Fact]
		public void ClientKeepsCookiesOfItsOwnAddressOnly()
		{
			var first = new List<string>();
			var second = new List<string>();
			TaoBaoCrawler.Default.DoMain = Serve("first", first);
			var secondUrl = Serve("second", second);

			RestAPIClient.Client.Execute(new RestRequest("a"));
			RestAPIClient.Client.Execute(new RestRequest("b"));
			// The first request has no cookie yet; the second returns the 'site=first' cookie set
			// by the first answer.
			Assert.Equal(new[] { "", "site=first" }, first);

			RestAPIClient.ChangClientUrl(secondUrl);
			RestAPIClient.Client.Execute(new RestRequest("c"));
			Assert.Equal(2, first.Count);
			Assert.Equal(new[] { "" }, second);
		}
	}
}
