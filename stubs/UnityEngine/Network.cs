// Stand-in for Unity's WWW and WWWForm: a real HTTP request made with the framework's client.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>
	/// A POST of the form; done when the answer or the error has come. With the host's internet
	/// off it fails at once.
	/// </summary>
	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> request;
		string errorText, body;

		public WWW(string url, WWWForm form)
		{
			request = StandIn.Host.Internet ? Post(url, form)
				: Task.FromException<string>(new HttpRequestException("no internet connection"));
		}

		static async Task<string> Post(string url, WWWForm form)
		{
			HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
			response.EnsureSuccessStatusCode();
			return await response.Content.ReadAsStringAsync();
		}

		public bool isDone
		{
			get
			{
				if (!request.IsCompleted) return false;
				if (request.IsFaulted) errorText = request.Exception.GetBaseException().Message;
				else if (request.IsCanceled) errorText = "Request timed out";
				else body = request.Result;
				return true;
			}
		}

		public string error { get { return isDone ? errorText : null; } }
		public string text { get { return isDone ? body ?? "" : ""; } }
		public override bool keepWaiting { get { return !isDone; } }
	}
}
