/*
 * Reports a crawl that threw anywhere from navigation through the OnCompleted handlers, with its
 * address, exception and grid row; OnStop still follows for that row.
 */
using System;
using System.Windows.Forms;

namespace TaoBaoCrawler.Events
{
	public class OnErrorEventArgs
	{
		private Uri uri;

		private DataGridViewRow row;

		private Exception exception;

		public Uri Uri
		{
			get
			{
				return this.uri;
			}
			set
			{
				this.uri = value;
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

		public Exception Exception
		{
			get
			{
				return this.exception;
			}
			set
			{
				this.exception = value;
			}
		}

		public OnErrorEventArgs(Uri uri, Exception exception, DataGridViewRow row)
		{
			this.Uri = uri;
			this.Exception = exception;
			this.Row = row;
		}
	}
}
