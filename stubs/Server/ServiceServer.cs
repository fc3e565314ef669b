// Stands in for the service's API and content hosts: one HTTP server on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Server
{
	public class ServiceServer : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly ServiceApi api;
		private readonly string contentRoot;

		public int Port { get; private set; }
		public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }
		public ServiceApi Api { get { return api; } }

		// port 0 takes any free port.
		public static ServiceServer Start(int port = 0)
		{
			return new ServiceServer(port);
		}

		private ServiceServer(int port)
		{
			string root = AppContext.BaseDirectory;
			contentRoot = Path.Combine(root, "Content");
			api = new ServiceApi(Path.Combine(root, "Data", "service_data.xml"), Path.Combine(contentRoot, "dla", "data", "dla_S3_product.xml"));
			Port = port == 0 ? FreePort() : port;
			listener.Prefixes.Add(BaseUrl + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true, Name = "ServiceServer" }.Start();
		}

		private static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (HttpListenerException) { return; }
				catch (ObjectDisposedException) { return; }
				ThreadPool.QueueUserWorkItem(_ => Answer(context));
			}
		}

		private void Answer(HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			try
			{
				string path = context.Request.Url.AbsolutePath;
				byte[] body;
				if (context.Request.HttpMethod == "POST")
				{
					Dictionary<string, string> fields;
					Dictionary<string, byte[]> files;
					FormReader.Read(context.Request, out fields, out files);
					string json = api.Handle(path.TrimStart('/'), fields, files, context.Request.Headers["Host"]);
					if (json == null) { NotFound(response); return; }
					body = Encoding.UTF8.GetBytes(json);
					response.ContentType = "application/json; charset=utf-8";
				}
				else
				{
					body = api.Image(path.TrimStart('/')) ?? ReadContent(path);
					if (body == null) { NotFound(response); return; }
				}
				response.ContentLength64 = body.Length;
				response.OutputStream.Write(body, 0, body.Length);
				response.Close();
			}
			catch (Exception)
			{
				response.Abort();
			}
		}

		private byte[] ReadContent(string path)
		{
			string file = Path.GetFullPath(Path.Combine(contentRoot, Uri.UnescapeDataString(path).TrimStart('/')));
			if (!file.StartsWith(Path.GetFullPath(contentRoot) + Path.DirectorySeparatorChar) || !File.Exists(file))
				return null;
			return File.ReadAllBytes(file);
		}

		private static void NotFound(HttpListenerResponse response)
		{
			response.StatusCode = 404;
			response.Close();
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
