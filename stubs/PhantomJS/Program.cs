// A stand-in for the PhantomJS headless browser, which can't be had here. It serves the JSON wire
// protocol routes that Selenium's PhantomJSDriver calls at http://localhost:PORT: /url fetches the
// page over HTTP, through the proxy when --proxy-type is http, and keeps its body as the page
// source; /execute has no JavaScript engine, so it takes the script and answers null. It ends on
// /shutdown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace PhantomJS
{
	public static class Program
	{
		/// <summary>
		/// Every session is answered with this same id, while PhantomJS makes a fresh id for each
		/// new session.
		/// </summary>
		private const string SessionId = "1";

		private static JavaScriptSerializer serializer = new JavaScriptSerializer();

		public static void Main(string[] args)
		{
			var options = new Dictionary<string, string>();
			foreach (var arg in args)
			{
				var pair = arg.Split(new[] { '=' }, 2);
				options[pair[0]] = pair.Length > 1 ? pair[1] : "";
			}
			string proxyType, proxy;
			var webProxy = options.TryGetValue("--proxy-type", out proxyType) && proxyType.ToLowerInvariant() == "http" && options.TryGetValue("--proxy", out proxy) ? new WebProxy("http://" + proxy) : null;
			string userAgent = null;
			string pageSource = "";
			var listener = new HttpListener();
			listener.Prefixes.Add("http://localhost:" + options["--webdriver"] + "/");
			listener.Start();
			while (true)
			{
				var context = listener.GetContext();
				var body = context.Request.HasEntityBody ? serializer.Deserialize<Dictionary<string, object>>(new StreamReader(context.Request.InputStream).ReadToEnd()) : null;
				var path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
				switch (context.Request.HttpMethod + " " + (path.Length == 3 ? path[2] : path[0]))
				{
					case "GET status":
					case "POST execute":
					case "DELETE window":
					case "DELETE session":
						Answer(context, 0, null);
						break;
					case "GET shutdown":
						Answer(context, 0, null);
						listener.Close();
						Environment.Exit(0);
						return;
					case "POST session":
						var capabilities = (Dictionary<string, object>)body["desiredCapabilities"];
						object agent;
						capabilities.TryGetValue("phantomjs.page.settings.userAgent", out agent);
						userAgent = agent as string;
						// Echoes the desired capabilities back as the granted ones, where
						// PhantomJS reports its own.
						Answer(context, 0, capabilities);
						break;
					case "POST url":
						try
						{
							var request = (HttpWebRequest)WebRequest.Create((string)body["url"]);
							request.UserAgent = userAgent;
							request.Proxy = webProxy;
							using (var response = request.GetResponse())
							using (var reader = new StreamReader(response.GetResponseStream()))
							{
								pageSource = reader.ReadToEnd();
							}
							Answer(context, 0, null);
						}
						catch (Exception exception)
						{
							Answer(context, 13, new Dictionary<string, object> { { "message", exception.Message } });
						}
						break;
					case "GET source":
						Answer(context, 0, pageSource);
						break;
					default:
						// Routes not matched above, such as timeouts, are refused as unknown
						// commands, where PhantomJS serves them.
						Answer(context, 9, new Dictionary<string, object> { { "message", "Unknown command: " + context.Request.Url.AbsolutePath } });
						break;
				}
			}
		}

		private static void Answer(HttpListenerContext context, int status, object value)
		{
			var answer = Encoding.UTF8.GetBytes(serializer.Serialize(new Dictionary<string, object> { { "sessionId", SessionId }, { "status", status }, { "value", value } }));
			context.Response.StatusCode = status == 0 ? 200 : 500;
			context.Response.ContentType = "application/json;charset=UTF-8";
			context.Response.ContentLength64 = answer.Length;
			context.Response.OutputStream.Write(answer, 0, answer.Length);
			context.Response.Close();
		}
	}
}
