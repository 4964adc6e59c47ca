// Stand-in for Unity's WWW: a real HTTP GET through .NET's HttpClient, done before the constructor returns.
using System;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		static readonly byte[][] imageStarts = { new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new byte[] { 0xFF, 0xD8, 0xFF } };

		public string error;
		public string data;
		public Texture2D texture;

		public WWW(string url)
		{
			try
			{
				var response = client.GetAsync(url).Result;
				var body = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				data = Encoding.UTF8.GetString(body);
				if (imageStarts.Any(start => body.Take(start.Length).SequenceEqual(start)))
					texture = new Texture2D();
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}
}
