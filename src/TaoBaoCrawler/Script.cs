namespace TaoBaoCrawler
{
	public class Script
	{
		/// <summary>
		/// JavaScript run in the page once it is loaded.
		/// </summary>
		private string code;

		private object[] args;

		public string Code
		{
			get
			{
				return this.code;
			}
			set
			{
				this.code = value;
			}
		}

		public object[] Args
		{
			get
			{
				return this.args;
			}
			set
			{
				this.args = value;
			}
		}
	}
}
