/*
 * Tests Crawler end to end against a local HTTP site. The site's pages echo their path, and the
 * site records the user agent of every request. Crawl subscribes to all four events and blocks on
 * Start, so each test checks the event order and arguments afterwards. The tests cover a plain
 * crawl, an operation with a wait, a wait that times out, overlapping crawls and a proxy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using OpenQA.Selenium;
using TaoBaoCrawler.Events;
using Xunit;

namespace TaoBaoCrawler.Tests
{
	public class CrawlerTests
	{
		/// <summary>
		/// One row is shared by every crawl of a test, so Assert.Same can check that each event
		/// hands back this very object.
		/// </summary>
		private readonly DataGridViewRow row = new DataGridViewRow();

		/// <summary>
		/// Holds the user agents of all requests the site got; the server appends to it from its
		/// own task.
		/// </summary>
		private readonly List<string> userAgents = new List<string>();

		private readonly string site;

		public CrawlerTests()
		{
			// Each test instance starts its own server on a free port, so site is a distinct
			// prefix ending in '/'. A path such as 'first' gives the page '<html><body>/first
			// page</body></html>'.
			this.site = LocalServer.Start((request, response) =>
			{
				this.userAgents.Add(request.UserAgent);
				return "<html><body>" + request.Url.AbsolutePath + " page</body></html>";
			});
		}

		/// <summary>
		/// Crawls uri as the program does and returns each event raised, by name, with its arguments.
		/// </summary>
		private List<Tuple<string, object>> Crawl(Crawler crawler, string uri, Script script = null, Operation operation = null)
		{
			var events = new List<Tuple<string, object>>();
			crawler.OnStart += (sender, e) => events.Add(Tuple.Create("start", (object)e));
			crawler.OnCompleted += (sender, e) => events.Add(Tuple.Create("completed", (object)e));
			crawler.OnError += (sender, e) => events.Add(Tuple.Create("error", (object)e));
			crawler.OnStop += (sender, e) => events.Add(Tuple.Create("stop", (object)e));
			// Wait blocks until the Task ends, so every event raised before then is in the list
			// when it is returned.
			crawler.Start(new Uri(uri), script, operation, this.row).Wait();
			return events;
		}

		[Fact]
		public void CrawlReportsThePageOfTheRow()
		{
			var events = this.Crawl(new Crawler(), this.site + "first");

			Assert.Equal(new[] { "start", "completed", "stop" }, events.Select(e => e.Item1));
			var completed = (OnCompletedEventArgs)events[1].Item2;
			Assert.Equal(new Uri(this.site + "first"), completed.Uri);
			Assert.Equal("<html><body>/first page</body></html>", completed.PageSource);
			Assert.Same(this.row, ((OnStartEventArgs)events[0].Item2).Row);
			Assert.Same(this.row, completed.Row);
			Assert.Same(this.row, ((OnStopEventArgs)events[2].Item2).Row);
			// Assert.Single also proves the crawl made exactly one request to the site, and that
			// request carried a Chrome user agent.
			Assert.Contains("Chrome/50.0.2661.102", Assert.Single(this.userAgents));
		}

		[Fact]
		public void OperationWaitsForThePageItLeadsTo()
		{
			// Only the final page source is asserted, so the script's effect on the title goes
			// unchecked.
			var script = new Script { Code = "document.title = arguments[0];", Args = new object[] { "crawled" } };
			var operation = new Operation
			{
				Action = driver => driver.Navigate().GoToUrl(this.site + "second"),
				Condition = driver => driver.PageSource.Contains("/second page"),
				Timeout = 5000
			};

			var events = this.Crawl(new Crawler(), this.site + "first", script, operation);

			// The crawl starts on 'first', but the action navigates to 'second' and the condition
			// waits for it, so the completed event carries the second page.
			Assert.Equal("<html><body>/second page</body></html>", ((OnCompletedEventArgs)events[1].Item2).PageSource);
		}

		[Fact]
		public void ConditionThatNeverHoldsEndsInError()
		{
			// No Action is set and the condition is always false, so the wait gives up after 300
			// ms.
			var operation = new Operation { Condition = driver => false, Timeout = 300 };

			var events = this.Crawl(new Crawler(), this.site + "first", null, operation);

			// The timeout shows up as an error event in place of completed, and stop still follows
			// it.
			Assert.Equal(new[] { "start", "error", "stop" }, events.Select(e => e.Item1));
			var error = (OnErrorEventArgs)events[1].Item2;
			Assert.IsType<WebDriverTimeoutException>(error.Exception);
			Assert.Same(this.row, error.Row);
		}

		[Fact]
		public void CrawlsOfOneCrawlerRunSideBySide()
		{
			var crawler = new Crawler();
			var pages = new List<string>();
			// Completed handlers of the overlapping crawls may run at once, hence the lock around
			// the list.
			crawler.OnCompleted += (sender, e) => { lock (pages) pages.Add(e.PageSource); };

			// Two crawls are started before either is awaited, and a third after both end, so one
			// crawler must serve overlapping and later crawls.
			Task.WaitAll(crawler.Start(new Uri(this.site + "first"), null, null, this.row), crawler.Start(new Uri(this.site + "second"), null, null, this.row));
			crawler.Start(new Uri(this.site + "third"), null, null, this.row).Wait();

			// Pages are sorted before comparing because the two overlapping crawls may complete in
			// either order.
			Assert.Equal(new[] { "first", "second", "third" }.Select(name => "<html><body>/" + name + " page</body></html>"), pages.OrderBy(page => page));
		}

		[Fact]
		public void CrawlerWithProxyFetchesThroughIt()
		{
			// Sets up a one-shot proxy on a free loopback port. It reads only the request line,
			// then sends a fixed answer and closes.
			var port = LocalServer.FreePort();
			var proxy = new TcpListener(IPAddress.Loopback, port);
			proxy.Start();
			var requestLine = Task.Run(() =>
			{
				using (var client = proxy.AcceptTcpClient())
				using (var stream = client.GetStream())
				{
					var line = new StreamReader(stream).ReadLine();
					var writer = new StreamWriter(stream);
					// Content-Length 13 matches 'proxied page.' exactly, so the client reads the
					// whole body, and Connection: close ends the exchange after this one answer.
					writer.Write("HTTP/1.1 200 OK\r\nContent-Length: 13\r\nConnection: close\r\n\r\nproxied page.");
					writer.Flush();
					return line;
				}
			});

			// The host shop.test is only ever seen by the proxy. A proxied request names the
			// absolute URL in its request line, which the first assertion checks.
			var events = this.Crawl(new Crawler("127.0.0.1:" + port), "http://shop.test/item");

			Assert.Equal("GET http://shop.test/item HTTP/1.1", requestLine.Result);
			Assert.Equal("proxied page.", ((OnCompletedEventArgs)events[1].Item2).PageSource);
		}
	}
}
