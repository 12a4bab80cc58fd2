/*
 * Gives OnStart handlers the address and grid row, raised on a pool thread before the browser for
 * that crawl is created.
 */
using System;
using System.Windows.Forms;

namespace TaoBaoCrawler.Events
{
	public class OnStartEventArgs
	{
		private Uri uri;

		private DataGridViewRow row;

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

		public OnStartEventArgs(Uri uri, DataGridViewRow row)
		{
			this.Uri = uri;
			this.Row = row;
		}
	}
}
