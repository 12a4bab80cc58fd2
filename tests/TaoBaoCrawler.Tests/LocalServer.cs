using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace TaoBaoCrawler.Tests
{
	internal static class LocalServer
	{
		public static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>
		/// Serves 127.0.0.1 on a free port and returns its address; each request is answered with
		/// the page that answer gives for it.
		/// </summary>
		public static string Start(Func<HttpListenerRequest, HttpListenerResponse, string> answer)
		{
			var prefix = "http://127.0.0.1:" + FreePort() + "/";
			var listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Task.Run(() =>
			{
				while (true)
				{
					var context = listener.GetContext();
					var page = Encoding.UTF8.GetBytes(answer(context.Request, context.Response));
					context.Response.OutputStream.Write(page, 0, page.Length);
					context.Response.Close();
				}
			});
			return prefix;
		}
	}
}
