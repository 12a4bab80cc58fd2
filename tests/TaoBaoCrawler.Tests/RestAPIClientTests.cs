using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using RestSharp;
using Xunit;

namespace TaoBaoCrawler.Tests
{
	public class RestAPIClientTests
	{
		/// <summary>
		/// Serves 127.0.0.1 on a free port: each request's cookie header is recorded, and the answer
		/// sets the cookie "site" to the given name.
		/// </summary>
		private static string Serve(string name, List<string> cookiesSeen)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
			var listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Task.Run(() =>
			{
				while (true)
				{
					var context = listener.GetContext();
					cookiesSeen.Add(context.Request.Headers["Cookie"] ?? "");
					context.Response.AppendCookie(new Cookie("site", name, "/"));
					context.Response.Close();
				}
			});
			return prefix;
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
			Assert.Equal(new[] { "", "site=first" }, first);

			RestAPIClient.ChangClientUrl(secondUrl);
			RestAPIClient.Client.Execute(new RestRequest("c"));
			Assert.Equal(2, first.Count);
			Assert.Equal(new[] { "" }, second);
		}
	}
}
