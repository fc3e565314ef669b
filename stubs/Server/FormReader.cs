// Reads the form bodies that the engine stand-in's WWWForm posts (url-encoded, or multipart when it carries binary data).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Server
{
	public static class FormReader
	{
		public static void Read(HttpListenerRequest request, out Dictionary<string, string> fields, out Dictionary<string, byte[]> files)
		{
			fields = new Dictionary<string, string>();
			files = new Dictionary<string, byte[]>();
			byte[] body;
			using (MemoryStream ms = new MemoryStream())
			{
				request.InputStream.CopyTo(ms);
				body = ms.ToArray();
			}
			string type = request.ContentType ?? string.Empty;
			int b = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
			if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) && b >= 0)
				ReadMultipart(body, type.Substring(b + 9).Trim('"'), fields, files);
			else
				foreach (string pair in Encoding.UTF8.GetString(body).Split('&', StringSplitOptions.RemoveEmptyEntries))
				{
					int eq = pair.IndexOf('=');
					string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
					fields[key] = eq < 0 ? string.Empty : WebUtility.UrlDecode(pair.Substring(eq + 1));
				}
		}

		private static void ReadMultipart(byte[] body, string boundary, Dictionary<string, string> fields, Dictionary<string, byte[]> files)
		{
			byte[] mark = Encoding.ASCII.GetBytes("--" + boundary);
			int pos = IndexOf(body, mark, 0);
			while (pos >= 0)
			{
				int start = pos + mark.Length;
				if (start + 2 <= body.Length && body[start] == '-' && body[start + 1] == '-') break;
				start += 2;
				int next = IndexOf(body, mark, start);
				if (next < 0) break;
				int headEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
				string head = Encoding.UTF8.GetString(body, start, headEnd - start);
				int dataStart = headEnd + 4;
				byte[] data = new byte[Math.Max(0, next - 2 - dataStart)];
				Array.Copy(body, dataStart, data, 0, data.Length);
				string name = Attribute(head, "name");
				if (Attribute(head, "filename") != null) files[name] = data;
				else fields[name] = Encoding.UTF8.GetString(data);
				pos = next;
			}
		}

		private static string Attribute(string head, string key)
		{
			string find = " " + key + "=\"";
			int i = head.IndexOf(find, StringComparison.Ordinal);
			if (i < 0) find = ";" + key + "=\"";
			i = head.IndexOf(find, StringComparison.Ordinal);
			if (i < 0) return null;
			i += find.Length;
			return head.Substring(i, head.IndexOf('"', i) - i);
		}

		private static int IndexOf(byte[] data, byte[] find, int from)
		{
			for (int i = from; i <= data.Length - find.Length; i++)
			{
				int j = 0;
				while (j < find.Length && data[i + j] == find[j]) j++;
				if (j == find.Length) return i;
			}
			return -1;
		}
	}
}
