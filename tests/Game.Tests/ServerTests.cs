/*
 * Starts a local service server, posts a product-list request for one app id, decrypts the reply's
 * msg field with a client EncryptionSolveController, and checks that the result matches the
 * server's product XML file.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json.Nodes;
using System.Xml;
using Server;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ServerTests : EngineTest
	{
		// The product list comes back encrypted; the client's own EncryptionSolveController must read it.
		[Fact]
		public void ProductListDecryptsWithTheClientsKey()
		{
			using (ServiceServer server = ServiceServer.Start(0))
			using (HttpClient http = new HttpClient())
			{
				FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string> { { "app_id", "1000000005" } });
				JsonNode reply = JsonNode.Parse(http.PostAsync(server.BaseUrl + "/slp.dlaProductList", form).Result.Content.ReadAsStringAsync().Result);
				string xml = new GameObject("app").AddComponent<EncryptionSolveController>().Decrypt((string)reply["msg"]);

				XmlDocument served = new XmlDocument();
				served.LoadXml(http.GetStringAsync(server.BaseUrl + "/dla/data/dla_S3_product.xml").Result);
				Assert.Equal("0", (string)reply["res"]);
				// The served file goes through XmlDocument, so the decrypted text must equal that
				// parsed form of the file, not the raw file text.
				Assert.Equal(served.OuterXml, xml);
			}
		}
	}
}
