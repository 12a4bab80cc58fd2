/*
 * Carries one finished page load to OnCompleted handlers: the address, the worker thread's managed
 * id, the milliseconds from navigation through the optional script, action and wait, the page
 * HTML, the driver and the grid row that started the crawl. Only Row can be reassigned after
 * construction.
 */
using System;
using System.Windows.Forms;
using OpenQA.Selenium;

namespace TaoBaoCrawler.Events
{
	public class OnCompletedEventArgs
	{
		private Uri uri;

		private int threadId;

		private string pageSource;

		private IWebDriver webDriver;

		private long milliseconds;

		private DataGridViewRow row;

		public Uri Uri
		{
			get
			{
				return this.uri;
			}
			private set
			{
				this.uri = value;
			}
		}

		public int ThreadId
		{
			get
			{
				return this.threadId;
			}
			private set
			{
				this.threadId = value;
			}
		}

		public string PageSource
		{
			get
			{
				return this.pageSource;
			}
			private set
			{
				this.pageSource = value;
			}
		}

		/// <summary>
		/// The driver is still open while handlers run, but the crawler closes and quits it right
		/// after OnStop, so handlers must not keep it.
		/// </summary>
		public IWebDriver WebDriver
		{
			get
			{
				return this.webDriver;
			}
			private set
			{
				this.webDriver = value;
			}
		}

		public long Milliseconds
		{
			get
			{
				return this.milliseconds;
			}
			private set
			{
				this.milliseconds = value;
			}
		}

		public DataGridViewRow Row
		{
			get
			{
				return this.row;
			}
			set
			{
				this.row = value;
			}
		}

		public OnCompletedEventArgs(Uri uri, int threadId, long milliseconds, string pageSource, IWebDriver driver, DataGridViewRow row)
		{
			this.Uri = uri;
			this.ThreadId = threadId;
			this.Milliseconds = milliseconds;
			this.PageSource = pageSource;
			this.WebDriver = driver;
			this.Row = row;
		}
	}
}
