using System;
using System.Xml.XPath;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Settings;

namespace ZalmeLin.Framework.HtmlEditorService
{
	/// <summary>
	/// Answers the calls the html preparing transformation makes for each element with managed
	/// attributes: the attributes are handed to the generator context, when there is one, to be
	/// updated.
	/// </summary>
	public class DefaultHtmlOwner : IHtmlOwner
	{
		private ICmsGeneratorContext context;
		private XsltAttributeCollection currentAttributes = new XsltAttributeCollection();
		private string currentElementName;

		public DefaultHtmlOwner()
		{
		}

		public DefaultHtmlOwner(ICmsGeneratorContext context)
		{
			this.context = context;
		}

		public ICmsGeneratorContext Context
		{
			get { return context; }
		}

		/// <summary>
		/// Attributes of the element being updated.
		/// </summary>
		protected IHtmlAttributeCollection CurrentAttributes
		{
			get { return currentAttributes; }
		}

		protected string CurrentElementName
		{
			get { return currentElementName; }
		}

		#region IHtmlOwner Members

		public XPathNodeIterator UpdateManagedAttributes(string elementName, XPathNodeIterator attributes)
		{
			if (!currentAttributes.FromXPath(attributes))
			{
				return attributes;
			}
			currentElementName = elementName;
			UpdateManagedAttributes();
			return currentAttributes.CreateXPathIterator();
		}

		public virtual bool RemoveMsWordStyles()
		{
			return SettingsUtils.UserSettings.RemoveMsWordStyles;
		}

		#endregion

		/// <summary>
		/// Updates <see cref="CurrentAttributes"/>.
		/// </summary>
		protected virtual void UpdateManagedAttributes()
		{
			if (context != null)
			{
				context.UpdateManagedAttributes(currentElementName, currentAttributes);
			}
		}
	}
}
