/*
 * Checks that the XML loader fetches a content URL from the host named by UNITY_SERVICE_URL,
 * keeping only the URL's path and query. A local HTTP listener answers a single request with a
 * small font document, and the test steps frames until the loader's callback fires or ten seconds
 * pass.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class EngineRenderNetTests : EngineTest
	{
		class Host : MonoBehaviour { }

		[Fact]
		public void XmlLoaderReadsAServiceHostThroughTheServiceUrl()
		{
			// Port 0 lets the system pick a free port, which is read back and released for the
			// listener to take.
			var port = new TcpListener(IPAddress.Loopback, 0);
			port.Start();
			int number = ((IPEndPoint)port.LocalEndpoint).Port;
			port.Stop();
			using var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + number + "/");
			listener.Start();
			string asked = null;
			Task.Run(() =>
			{
				HttpListenerContext context = listener.GetContext();
				asked = context.Request.Url.PathAndQuery;
				// The body starts with a byte order mark, which the loader has to get past to
				// parse the XML.
				byte[] body = Encoding.UTF8.GetBytes("\uFEFF<fonts><font name=\"main\"/></fonts>");
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			});
			Environment.SetEnvironmentVariable("UNITY_SERVICE_URL", "http://127.0.0.1:" + number);
			try
			{
				HTTPXMLDataLoaderResult result = null;
				var host = new GameObject("Loader").AddComponent<Host>();
				new HTTPXMLDataLoader().Load(host, "http://content.example.com/xml/font.xml?v=2", r => result = r);
				var clock = Stopwatch.StartNew();
				while (result == null && clock.Elapsed < TimeSpan.FromSeconds(10)) EngineLoop.Step();

				// The host of the content URL is dropped; only its path and query reach the
				// service host.
				Assert.Equal("/xml/font.xml?v=2", asked);
				Assert.True(result.complete);
				Assert.Equal("main", result.xml.DocumentElement.FirstChild.Attributes["name"].Value);
			}
			finally { Environment.SetEnvironmentVariable("UNITY_SERVICE_URL", null); }
		}
	}
}
