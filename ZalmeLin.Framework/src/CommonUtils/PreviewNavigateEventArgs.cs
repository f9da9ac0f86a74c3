using System;
using System.Collections;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// A preview page is about to be shown: its URL with the in-path parameters
	/// ("page$name=value"), the URL without them, and the parameters by name.
	/// </summary>
	public class PreviewNavigateEventArgs : EventArgs
	{
		private Uri urlWithInPathParameters;
		private string url;
		private Hashtable urlParams;

		public PreviewNavigateEventArgs(Uri urlWithInPathParameters, string url, Hashtable urlParams)
		{
			this.urlWithInPathParameters = urlWithInPathParameters;
			this.url = url;
			this.urlParams = urlParams;
		}

		/// <summary>
		/// The URL without the in-path parameters.
		/// </summary>
		public string Url
		{
			get { return url; }
		}

		/// <summary>
		/// The in-path parameters, name to value.
		/// </summary>
		public Hashtable UrlParams
		{
			get { return urlParams; }
		}

		/// <summary>
		/// The URL as navigated, with its in-path parameters.
		/// </summary>
		public Uri UrlWithInPathParameters
		{
			get { return urlWithInPathParameters; }
		}
	}
}
