// Stand-in for the engine's networking types: WWW does real HTTP, WWWForm builds real form bodies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// A WWW starts its fetch as soon as it is built, and its properties block on that task;
	/// WWWForm builds the POST body and headers, and Caching records successful versioned downloads
	/// in memory.
	/// </summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private static readonly HttpClient client = new HttpClient();
		private readonly Task<byte[]> request;
		private string failure;

		public WWW(string url) : this(url, null, null, -1) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers, -1) { }

		private WWW(string url, byte[] postData, Dictionary<string, string> headers, int cacheVersion)
		{
			this.url = url;
			request = Fetch(url, postData, headers, cacheVersion);
		}

		// UNITY_SERVICE_URL, when set, takes every request for a host other than this machine.
		internal static Uri ServiceUri(string url)
		{
			// An entry of the app's package (jar:file://<package>!/<entry>) is a file under the app's folder.
			if (url.StartsWith("jar:file://")) url = url.Substring(4).Replace("!/", "/");
			Uri uri = new Uri(url);
			string service = Environment.GetEnvironmentVariable("UNITY_SERVICE_URL");
			if (string.IsNullOrEmpty(service) || uri.IsFile || uri.Host == "127.0.0.1" || uri.Host == "localhost") return uri;
			return new Uri(service.TrimEnd('/') + uri.PathAndQuery);
		}

		private async Task<byte[]> Fetch(string url, byte[] postData, Dictionary<string, string> headers, int cacheVersion)
		{
			try
			{
				Uri uri = ServiceUri(url);
				if (uri.IsFile) return await File.ReadAllBytesAsync(uri.LocalPath).ConfigureAwait(false);
				HttpRequestMessage message = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
				if (postData != null)
				{
					message.Content = new ByteArrayContent(postData);
					foreach (KeyValuePair<string, string> h in headers)
						if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value)) message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
				}
				using (HttpResponseMessage response = await client.SendAsync(message).ConfigureAwait(false))
				{
					byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if ((int)response.StatusCode >= 400) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					else if (cacheVersion >= 0) Caching.Add(url, cacheVersion);
					return body;
				}
			}
			catch (Exception e)
			{
				failure = e.InnerException != null ? e.InnerException.Message : e.Message;
				return new byte[0];
			}
		}

		public string url { get; private set; }
		public bool isDone { get { return request.IsCompleted; } }
		/// <summary>
		/// Stays 0 until the request finishes and then jumps to 1, while Unity reports fractional
		/// download progress.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public override bool keepWaiting { get { return !isDone; } }
		public byte[] bytes { get { return request.Result; } }
		public string error { get { request.Wait(); return failure; } }
		public string text
		{
			get
			{
				string s = Encoding.UTF8.GetString(bytes);
				return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
			}
		}
		public Texture2D texture
		{
			get
			{
				Texture2D tex = new Texture2D(2, 2);
				LoadImageIntoTexture(tex);
				return tex;
			}
		}
		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }
		private AssetBundle bundle;
		public AssetBundle assetBundle { get { if (bundle == null && error == null) bundle = new AssetBundle { name = url }; return bundle; } }

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			// Always fetches anew, unlike Unity, which serves a cached copy of that version.
			return new WWW(url, null, null, version);
		}

		/// <summary>
		/// Does nothing here, while Unity's Dispose aborts the request and frees its data.
		/// </summary>
		public void Dispose() { }
	}

	public class WWWForm
	{
		private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		private readonly List<KeyValuePair<string, byte[]>> files = new List<KeyValuePair<string, byte[]>>();
		private readonly string boundary = "----" + Guid.NewGuid().ToString("N");

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddBinaryData(string fieldName, byte[] contents) { files.Add(new KeyValuePair<string, byte[]>(fieldName, contents)); }

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = files.Count == 0 ? "application/x-www-form-urlencoded" : "multipart/form-data; boundary=\"" + boundary + "\"";
				return h;
			}
		}

		public byte[] data
		{
			get
			{
				if (files.Count == 0)
				{
					List<string> pairs = new List<string>();
					foreach (KeyValuePair<string, string> f in fields) pairs.Add(WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value));
					return Encoding.UTF8.GetBytes(string.Join("&", pairs));
				}
				MemoryStream body = new MemoryStream();
				Action<string> write = s => { byte[] b = Encoding.UTF8.GetBytes(s); body.Write(b, 0, b.Length); };
				foreach (KeyValuePair<string, string> f in fields)
					write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\nContent-Type: text/plain; charset=\"utf-8\"\r\n\r\n" + f.Value + "\r\n");
				foreach (KeyValuePair<string, byte[]> f in files)
				{
					write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"; filename=\"file.dat\"\r\nContent-Type: application/octet-stream\r\n\r\n");
					body.Write(f.Value, 0, f.Value.Length);
					write("\r\n");
				}
				write("--" + boundary + "--\r\n");
				return body.ToArray();
			}
		}
	}

	// Bundles are the engine's binary format: a bundle's assets are read from the Resources folders by name.
	public class AssetBundle : Object
	{
		public Object Load(string name, Type type) { return Resources.Load(name, type); }
		/// <summary>
		/// Empty here, so nothing is freed, unlike Unity.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public static class Caching
	{
		private static readonly HashSet<string> cached = new HashSet<string>();
		public static bool ready { get { return true; } }
		/// <summary>
		/// Knows only the downloads finished in this process, while Unity's cache persists on disk.
		/// </summary>
		public static bool IsVersionCached(string url, int version) { lock (cached) return cached.Contains(version + " " + url); }
		internal static void Add(string url, int version) { lock (cached) cached.Add(version + " " + url); }
	}
}
