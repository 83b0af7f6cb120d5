// Stand-in for the engine's downloads (UnityEngine.WWW, WWWForm): a real HTTP GET, or a form POST,
// done in the constructor. Relative URLs are resolved against Application.dataPath.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW
	{
		private static readonly HttpClient client = new HttpClient();
		public string url, error;
		public byte[] bytes = new byte[0];

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			try
			{
				Uri uri = Uri.TryCreate(url, UriKind.Absolute, out Uri absolute) ? absolute : new Uri(new Uri(Application.dataPath), url);
				HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, uri);
				if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
				// The request blocks here until the whole response is read, so the object is
				// complete once constructed; Unity's WWW downloads in the background and fills in
				// bytes and error only when it is done.
				HttpResponseMessage response = client.Send(request);
				if (response.IsSuccessStatusCode) bytes = response.Content.ReadAsByteArrayAsync().Result;
				else error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		/// <summary>Reads the JPEG's size from its frame header into the texture.</summary>
		public void LoadImageIntoTexture(Texture2D tex)
		{
			for (int i = 0; i + 8 < bytes.Length; i++)
			{
				if (bytes[i] == 0xFF && (bytes[i + 1] == 0xC0 || bytes[i + 1] == 0xC2))
				{
					tex.height = bytes[i + 5] << 8 | bytes[i + 6];
					tex.width = bytes[i + 7] << 8 | bytes[i + 8];
					tex.name = url;
					return;
				}
			}
		}

		/// <summary>The downloaded Ogg Theora movie, sized by its identification header.</summary>
		public MovieTexture movie
		{
			get
			{
				MovieTexture m = new MovieTexture { name = url, audioClip = new AudioClip { name = url } };
				int at = bytes.AsSpan().IndexOf(Encoding.Latin1.GetBytes("\x80theora"));
				if (error != null || at < 0 || at + 20 > bytes.Length) return m;
				m.width = bytes[at + 14] << 16 | bytes[at + 15] << 8 | bytes[at + 16];
				m.height = bytes[at + 17] << 16 | bytes[at + 18] << 8 | bytes[at + 19];
				m.isReadyToPlay = true;
				return m;
			}
		}
	}
}
