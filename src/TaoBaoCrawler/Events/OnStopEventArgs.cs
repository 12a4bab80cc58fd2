/*
 * Names the grid row whose crawl ended, raised after success or error and before the browser
 * closes.
 */
using System.Windows.Forms;
using OpenQA.Selenium;

namespace TaoBaoCrawler.Events
{
	public class OnStopEventArgs
	{
		private DataGridViewRow row;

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

		public OnStopEventArgs(DataGridViewRow row)
		{
			this.Row = row;
		}
	}
}
