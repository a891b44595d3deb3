// Stand-in for the Unity engine: WWW. Real HTTP through HttpClient to hosts mapped in EngineHost.HostMap (others are never
// called and fail), and file://. Reading a result waits for the request, so a yielded WWW resumes on the next frame after it is done.
using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IEngineWait
	{
		static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task _task;
		byte[] _bytes = new byte[0];
		string _error;
		Texture2D _texture;

		public string url { get; private set; }

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, byte[] postData, Hashtable headers)
		{
			this.url = url;
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) { _error = "malformed URL: " + url; return; }
			if (uri.IsFile)
			{
				if (File.Exists(uri.LocalPath)) _bytes = File.ReadAllBytes(uri.LocalPath);
				else _error = "Couldn't open file " + uri.LocalPath;
				return;
			}
			string target;
			if (EngineHost.HostMap == null || !(EngineHost.HostMap.TryGetValue(uri.Authority, out target) || EngineHost.HostMap.TryGetValue(uri.Host, out target)))
			{
				_error = "host not reachable (no mapping): " + uri.Host;
				return;
			}
			if (!EngineHost.InternetReachable) { _error = "network not reachable"; return; }
			// Always sends plain http to the mapped target, whatever scheme the URL has; Unity
			// sends to the URL as given.
			var req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, "http://" + target + uri.PathAndQuery);
			if (postData != null) req.Content = new ByteArrayContent(postData);
			if (headers != null)
				foreach (DictionaryEntry h in headers)
					if (!req.Headers.TryAddWithoutValidation(h.Key.ToString(), h.Value.ToString()) && req.Content != null)
						req.Content.Headers.TryAddWithoutValidation(h.Key.ToString(), h.Value.ToString());
			_task = Send(req);
		}

		async Task Send(HttpRequestMessage req)
		{
			try
			{
				using (HttpResponseMessage r = await _client.SendAsync(req).ConfigureAwait(false))
				{
					_bytes = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!r.IsSuccessStatusCode) _error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception e) { _error = e.Message; }
		}

		void Finish() { if (_task != null) _task.Wait(); }

		bool IEngineWait.keepWaiting { get { Finish(); return false; } }
		public string error { get { Finish(); return _error; } }
		public string text { get { Finish(); return Encoding.UTF8.GetString(_bytes); } }
		public Texture2D texture
		{
			get
			{
				Finish();
				if (_texture == null) { _texture = new Texture2D(8, 8); _texture.LoadImage(_bytes); }
				return _texture;
			}
		}
	}
}
