using System;

namespace ZalmeLin.Framework.CommonUtils.Xslt
{
	/// <summary>
	/// Lets a handler change the relative URI an import resolver is about to resolve.
	/// </summary>
	public class ResolveRelativeUriEventArgs : EventArgs
	{
		private string relativeUri;

		public ResolveRelativeUriEventArgs(string relativeUri)
		{
			this.relativeUri = relativeUri;
		}

		public string RelativeUri
		{
			get { return relativeUri; }
			set { relativeUri = value; }
		}
	}
}
