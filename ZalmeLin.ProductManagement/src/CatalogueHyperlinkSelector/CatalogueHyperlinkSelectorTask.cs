/*
 * Turns a selected category or product into a link made of a prefix plus its Id, and parses such
 * links back into the entity looked up in the active catalogue. FormatSelectedUrl and
 * ParseSelectedUrl override the base hyperlink selector task. Parsing assigns through
 * SelectedItem, so every parse raises SelectedItemChanged. GetLinkType decides the kind from the
 * prefix, while GetCatalogueObjectId reads the Id from the last path part and returns -1 on empty
 * or unparsable input.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using NLog;

using ZalmeLin.Framework;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ProductManagement.CatalogueHyperlinkSelector
{
	/// <summary>
	/// This task allows users to select pre-defined URLs.
	/// </summary>
	public class CatalogueHyperlinkSelectorTask: Old_HyperlinkSelectorTask
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor (typeof (CatalogueHyperlinkSelectorTask));

		public static readonly string CategoryPrefix = "http://catalogue/category/";
		public static readonly string ProductPrefix = "http://catalogue/product/";

		// Events
		public event EventHandler SelectedItemChanged;

		// Attributes
		private AbstractDbRowEntity selectedItem = null;

		public CatalogueHyperlinkSelectorTask()
		{
			TaskTitle = "Link to a category or product";
		}

		#region Private methods

		public static CatalogueLinkType GetLinkType(string url)
		{
			if (url.StartsWith (ProductPrefix))
				return CatalogueLinkType.Product;

			if (url.StartsWith (CategoryPrefix))
				return CatalogueLinkType.Category;

			return CatalogueLinkType.Unknown;
		}
		
		/// <summary>
		/// Example: for ".../category/17" the last part "17" gives 17. A non-numeric last part
		/// makes Convert.ToInt32 throw, which is logged as a warning and yields -1.
		/// </summary>
		public static int GetCatalogueObjectId (string url)
		{
			if (url == null || url == string.Empty)
				return -1;

			try
			{
				string[] parts = SlashSeparatedPathUtils.BreakAParts(url);

				if (parts.Length > 0)
					return Convert.ToInt32(parts[parts.Length-1]);
			} 
			catch (Exception ex)
			{
				Logger.WarnException("CatalogueHyperlinkSelectorController.GetCatalogueObjectId", ex);
				return -1;
			}
			return -1;
		}

		/// <summary>
		/// A Category with Id 17 gives CategoryPrefix followed by 17. Any other entity type, or no
		/// selection, gives an empty string.
		/// </summary>
		protected override string FormatSelectedUrl ()
		{
			if (selectedItem == null)
				return string.Empty;
			if (selectedItem is Category)
				return CategoryPrefix + ((Category) selectedItem).Id;
			if (selectedItem is Product)
				return ProductPrefix + ((Product) selectedItem).Id;
			
			return string.Empty;
		}

		/// <summary>
		/// Empty input clears the selection. Otherwise the prefix decides whether the Id is looked
		/// up as a category or as a product.
		/// </summary>
		protected override void ParseSelectedUrl (string value)
		{
			if (StringUtils.IsEmpty (value))
			{
				SelectedItem = null;
				return;
			}

			int id = CatalogueHyperlinkSelectorTask.GetCatalogueObjectId (value);
			if (CatalogueHyperlinkSelectorTask.GetLinkType (value) == CatalogueLinkType.Category)
				SelectedItem = Catalogue.ActiveInstance.GetCategoryById (id);
			else if (CatalogueHyperlinkSelectorTask.GetLinkType (value) == CatalogueLinkType.Product)
				SelectedItem = Catalogue.ActiveInstance.GetProductById (id);
			else
				SelectedItem = null;
		}
		
		
		protected virtual void OnSelectedItemChanged(EventArgs e)
		{
			if (SelectedItemChanged != null)
				SelectedItemChanged (this, e);
		}
		
		protected void NotifySelectedItemChanged()
		{
			OnSelectedItemChanged (EventArgs.Empty);
		}


		#endregion

		#region Public methods

		/// <summary>
		/// True for any URL that starts with either catalogue prefix.
		/// </summary>
		public override bool AppropriateUrl (string url)
		{
			return !(CatalogueLinkType.Unknown == CatalogueHyperlinkSelectorTask.GetLinkType (url));
		}

		#endregion
	
		#region Public properties

		public System.Collections.IEnumerable Categories
		{
			// Returns only the root level of the category tree.
			get {return Catalogue.ActiveInstance.Categories.GetRoot();}
		}


		public AbstractDbRowEntity SelectedItem
		{
			get{return selectedItem;}
			// Raises SelectedItemChanged on every assignment, even when the value is unchanged.
			set
			{
				selectedItem = value;
				NotifySelectedItemChanged () ;
			}
		}

		#endregion
	}
}
