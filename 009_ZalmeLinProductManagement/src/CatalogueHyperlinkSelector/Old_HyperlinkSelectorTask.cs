using System;

using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.CatalogueHyperlinkSelector
{
	/// <summary>
	/// A task that picks the target of a hyperlink as a URL: the derived task turns its selection
	/// into the URL and back, and tells which URLs it can pick.
	/// </summary>
	public abstract class Old_HyperlinkSelectorTask : Task
	{
		protected Old_HyperlinkSelectorTask()
		{
		}

		/// <summary>
		/// The URL of the current selection; setting it selects the URL's target.
		/// </summary>
		public string SelectedUrl
		{
			get { return FormatSelectedUrl(); }
			set { ParseSelectedUrl(value); }
		}

		protected abstract string FormatSelectedUrl();

		protected abstract void ParseSelectedUrl(string value);

		/// <summary>
		/// True when this task can pick the given URL.
		/// </summary>
		public abstract bool AppropriateUrl(string url);
	}
}
