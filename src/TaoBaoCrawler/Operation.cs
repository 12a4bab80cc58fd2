/*
 * Bundles three settings a crawler takes: an Action run against the PhantomJS driver, a Condition
 * on the driver and a Timeout. Each property only reads or writes its field with no checks, so
 * null or zero pass through.
 */
using System;
using OpenQA.Selenium;
using OpenQA.Selenium.PhantomJS;

namespace TaoBaoCrawler
{
	public class Operation
	{
		private Action<PhantomJSDriver> action;

		private Func<IWebDriver, bool> condition;

		/// <summary>
		/// How long the crawler waits for Condition, in whole milliseconds.
		/// </summary>
		private int timeout;

		public Action<PhantomJSDriver> Action
		{
			get
			{
				return this.action;
			}
			set
			{
				this.action = value;
			}
		}

		public Func<IWebDriver, bool> Condition
		{
			get
			{
				return this.condition;
			}
			set
			{
				this.condition = value;
			}
		}

		public int Timeout
		{
			get
			{
				return this.timeout;
			}
			set
			{
				this.timeout = value;
			}
		}
	}
}
