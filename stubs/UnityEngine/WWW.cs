// Part of the Unity engine stand-in: WWW and WWWForm, real HTTP through HttpClient (which follows HTTP_PROXY).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// One HTTP request, sent in the background as soon as it is made; isDone turns true when it ends.
	/// </summary>
	public class WWW
	{
		// HttpClient's default proxy reads HTTP_PROXY (and http_proxy, NO_PROXY) from the environment.
		private static readonly HttpClient client = new HttpClient();

		private volatile bool done;
		private string responseText;
		private string errorText;

		/// <summary>GET</summary>
		public WWW(string url)
		{
			Send(url, null);
		}

		/// <summary>POST of the form, application/x-www-form-urlencoded</summary>
		public WWW(string url, WWWForm form)
		{
			Send(url, form.data);
		}

		public bool isDone {
			get { return done; }
		}

		/// <summary>The response body as UTF-8 text; empty until done.</summary>
		public string text {
			get { return done && responseText != null ? responseText : string.Empty; }
		}

		/// <summary>null on success; else what went wrong ("404 Not Found", or the exception's message).</summary>
		public string error {
			get { return done ? errorText : null; }
		}

		private void Send(string url, byte[] body)
		{
			Task.Run(async () => {
				try {
					HttpRequestMessage request = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, url);
					if (body != null) {
						request.Content = new ByteArrayContent(body);
						request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
					}
					using (HttpResponseMessage response = await client.SendAsync(request)) {
						responseText = await response.Content.ReadAsStringAsync();
						if (!response.IsSuccessStatusCode) {
							errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
						}
					}
				} catch (Exception e) {
					errorText = e.Message;
				}
				done = true;
			});
		}
	}

	/// <summary>
	/// Form fields for a POST, kept in the order added.
	/// </summary>
	public class WWWForm
	{
		private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		/// <summary>The urlencoded body (UTF-8); empty when no field was added.</summary>
		public byte[] data {
			get {
				StringBuilder body = new StringBuilder();
				foreach (KeyValuePair<string, string> pair in fields) {
					if (body.Length > 0) {
						body.Append('&');
					}
					body.Append(WebUtility.UrlEncode(pair.Key)).Append('=').Append(WebUtility.UrlEncode(pair.Value));
				}
				return Encoding.UTF8.GetBytes(body.ToString());
			}
		}
	}
}
