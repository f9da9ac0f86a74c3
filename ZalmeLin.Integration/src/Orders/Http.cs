using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using ZalmeLin.Framework;

namespace ZalmeLin.Integration.Orders
{
	/// <summary>
	/// Posts its parameters as a form to a server page and reads the answer in chunks, telling the
	/// length of the answer and how much of it is read; setting Abort stops the reading.
	/// </summary>
	public class Http
	{
		#region Fields

		private static readonly int ChunkLength = 8192;

		private Hashtable parameters = new Hashtable();
		private string fullUrl = string.Empty;
		private bool abort = false;

		#endregion

		public event ServerResponseHandler ServerResponse;
		public event NextChunkLoadHandler NextChunkLoad;

		#region Properties

		public Hashtable Parameters
		{
			get { return parameters; }
		}

		public string FullUrl
		{
			get { return fullUrl; }
			set { fullUrl = value; }
		}

		public bool Abort
		{
			get { return abort; }
			set { abort = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// The host name of the url.
		/// </summary>
		public string CetHostName(string url)
		{
			return new Uri(url).Host;
		}

		/// <summary>
		/// Sends the request; returns the answer, or null when aborted.
		/// </summary>
		public byte[] GetResponseAsBytes()
		{
			StringBuilder form = new StringBuilder();
			foreach (DictionaryEntry entry in parameters)
			{
				if (form.Length > 0)
				{
					form.Append('&');
				}
				form.Append(HttpUtility.UrlEncode((string)entry.Key)).Append('=').Append(HttpUtility.UrlEncode((string)entry.Value));
			}
			byte[] body = Encoding.UTF8.GetBytes(form.ToString());

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(fullUrl);
			request.Method = "POST";
			request.ContentType = "application/x-www-form-urlencoded";
			request.ContentLength = body.Length;
			using (Stream stream = request.GetRequestStream())
			{
				stream.Write(body, 0, body.Length);
			}

			using (WebResponse response = request.GetResponse())
			{
				if (ServerResponse != null)
				{
					ServerResponse(this, new ServerResponseEventArgs(response));
				}
				using (Stream stream = response.GetResponseStream())
				{
					MemoryStream data = new MemoryStream();
					byte[] buffer = new byte[ChunkLength];
					int count;
					while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
					{
						if (abort)
						{
							return null;
						}
						data.Write(buffer, 0, count);
						if (NextChunkLoad != null)
						{
							NextChunkLoad(this, new NextChunkLoadEventArgs(data.Length));
						}
					}
					return data.ToArray();
				}
			}
		}

		#endregion
	}
}
