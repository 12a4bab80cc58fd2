using System;
using System.Linq;
using System.Windows.Forms;
using TaoBaoCrawler;

namespace CrawlExample
{
	/// <summary>
	/// Crawls each URL of the command line in turn, through an HTTP proxy after --proxy HOST:PORT,
	/// and prints what the crawler reports.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			var proxyAt = Array.IndexOf(args, "--proxy");
			var crawler = new Crawler(proxyAt < 0 ? null : args[proxyAt + 1]);
			crawler.OnStart += (sender, e) => Console.WriteLine("start {0}", e.Uri);
			crawler.OnCompleted += (sender, e) => Console.WriteLine("completed {0} thread {1} {2} ms, {3} characters", e.Uri, e.ThreadId, e.Milliseconds, e.PageSource.Length);
			crawler.OnError += (sender, e) => Console.WriteLine("error {0}: {1}", e.Uri, e.Exception.Message);
			crawler.OnStop += (sender, e) => Console.WriteLine("stop row {0}", e.Row.Cells[0].Value);
			foreach (var url in args.Where((arg, i) => proxyAt < 0 || (i != proxyAt && i != proxyAt + 1)))
			{
				var row = new DataGridViewRow();
				row.Cells.Add(new DataGridViewTextBoxCell { Value = url });
				crawler.Start(new Uri(url), null, null, row).Wait();
			}
		}
	}
}
