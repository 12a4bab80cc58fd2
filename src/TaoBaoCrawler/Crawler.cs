using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TaoBaoCrawler.Events;
using OpenQA.Selenium;
using OpenQA.Selenium.PhantomJS;
using OpenQA.Selenium.Support.UI;

namespace TaoBaoCrawler
{
	public class Crawler : ICrawler
	{
		public event EventHandler<OnStartEventArgs> OnStart;

		public event EventHandler<OnCompletedEventArgs> OnCompleted;

		public event EventHandler<OnErrorEventArgs> OnError;

		public event EventHandler<OnStopEventArgs> OnStop;

		public Crawler(string proxy = null)
		{
			this.proxy = proxy;
			this.options = new PhantomJSOptions();
			this.driverService = PhantomJSDriverService.CreateDefaultService(Environment.CurrentDirectory);
			this.driverService.WebSecurity = false;
			this.driverService.HideCommandPromptWindow = true;
			this.driverService.LoadImages = false;
			this.driverService.LocalToRemoteUrlAccess = true;
			this.options.AddAdditionalCapability("phantomjs.page.settings.userAgent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/50.0.2661.102 Safari/537.36");
			if (proxy != null)
			{
				this.driverService.ProxyType = "HTTP";
				this.driverService.Proxy = proxy;
				return;
			}
			this.driverService.ProxyType = "none";
		}

		public async Task Start(Uri uri, Script script, Operation operation, DataGridViewRow row)
		{
			await Task.Run(() =>
			{
				if (this.OnStart != null)
				{
					this.OnStart(this, new OnStartEventArgs(uri, row));
				}
				// Each crawl has its own browser service, as Quit stops and disposes the service of its driver.
				PhantomJSDriver phantomJSDriver = new PhantomJSDriver(new Crawler(this.proxy).driverService, this.options);
				try
				{
					DateTime startTime = DateTime.Now;
					phantomJSDriver.Navigate().GoToUrl(uri.ToString());
					if (script != null)
					{
						phantomJSDriver.ExecuteScript(script.Code, script.Args);
					}
					if (operation != null)
					{
						if (operation.Action != null)
						{
							operation.Action(phantomJSDriver);
						}
						WebDriverWait webDriverWait = new WebDriverWait(phantomJSDriver, TimeSpan.FromMilliseconds(operation.Timeout));
						if (operation.Condition != null)
						{
							webDriverWait.Until<bool>(operation.Condition);
						}
					}
					int managedThreadId = Thread.CurrentThread.ManagedThreadId;
					long milliseconds = (long)DateTime.Now.Subtract(startTime).TotalMilliseconds;
					string pageSource = phantomJSDriver.PageSource;
					EventHandler<OnCompletedEventArgs> onCompleted = this.OnCompleted;
					if (onCompleted != null)
					{
						onCompleted(this, new OnCompletedEventArgs(uri, managedThreadId, milliseconds, pageSource, phantomJSDriver, row));
					}
				}
				catch (Exception exception)
				{
					EventHandler<OnErrorEventArgs> onError = this.OnError;
					if (onError != null)
					{
						onError(this, new OnErrorEventArgs(uri, exception, row));
					}
				}
				finally
				{
					try
					{
						EventHandler<OnStopEventArgs> onStop = this.OnStop;
						if (onStop != null)
						{
							onStop(this, new OnStopEventArgs(row));
						}
						phantomJSDriver.Close();
					}
					finally
					{
						phantomJSDriver.Quit();
					}
				}
			});
		}

		private string proxy;

		private PhantomJSOptions options;

		private PhantomJSDriverService driverService;
	}
}
namespace TaoBaoCrawler
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
	public sealed class TaoBaoCrawler : ApplicationSettingsBase
	{
		private static TaoBaoCrawler defaultInstance = (TaoBaoCrawler)SettingsBase.Synchronized(new TaoBaoCrawler());

		public TaoBaoCrawler()
		{
		}

		private void SettingChangingEventHandler(object sender, SettingChangingEventArgs e)
		{
		}

		private void SettingsSavingEventHandler(object sender, CancelEventArgs e)
		{
		}

		public static TaoBaoCrawler Default
		{
			get
			{
				return TaoBaoCrawler.defaultInstance;
			}
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[SpecialSetting(SpecialSetting.WebServiceUrl)]
		public string Url
		{
			get
			{
				return (string)this["Url"];
			}
			set
			{
				this["Url"] = value;
			}
		}

		[DebuggerNonUserCode]
		[DefaultSettingValue("")]
		[UserScopedSetting]
		public string UserName
		{
			get
			{
				return (string)this["UserName"];
			}
			set
			{
				this["UserName"] = value;
			}
		}

		[DefaultSettingValue("")]
		[DebuggerNonUserCode]
		[UserScopedSetting]
		public string DoMain
		{
			get
			{
				return (string)this["DoMain"];
			}
			set
			{
				this["DoMain"] = value;
			}
		}

		[DebuggerNonUserCode]
		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string UniacId
		{
			get
			{
				return (string)this["UniacId"];
			}
			set
			{
				this["UniacId"] = value;
			}
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("")]
		public string IsMerch
		{
			get
			{
				return (string)this["IsMerch"];
			}
			set
			{
				this["IsMerch"] = value;
			}
		}
	}
}
