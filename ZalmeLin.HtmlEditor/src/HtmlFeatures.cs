using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CmsService.Resolvers;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;
using ZalmeLin.HtmlEditor.AttributesUpdaters;
using ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink;
using ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors;
using mshtml;

namespace ZalmeLin.HtmlEditor {
	/// <summary>
	/// The standart Html features.
	/// </summary>
	public class HtmlFeatures : IHtmlFeatures {
		#region Constants

		/// <summary>
		/// The Webpage hyperlink type.
		/// </summary>
		public static readonly string WebpageHyperlinkType = "ZalmeLin.WebsiteManagement.WebsiteHyperlinkSelector.WebpageHyperlink";

		/// <summary>
		/// The Webpage hyperlink selector.
		/// </summary>
		public static readonly string WebsiteHyperlinkSelectorTask = "ZalmeLin.WebsiteManagement.WebsiteHyperlinkSelector.WebsiteHyperlinkSelectorTask";

		/// <summary>
		/// The Email hyperlink selector.
		/// </summary>
		public static readonly string EmailHyperlinkTask = "ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors.EmailHyperlinkTask";

		/// <summary>
		/// The catalogue category and product hyperlink selector.
		/// </summary>
		public static readonly string CatalogueHyperlinkSelectorTask = "ZalmeLin.ProductManagement.CatalogueHyperlinkSelector.CatalogueHyperlinkSelectorTask";

		/// <summary>
		/// The unmanaged hyperlink editor.
		/// </summary>
		public static readonly string UnmanagedHyperlinkTask = "ZalmeLin.HtmlEditor.CustomHtmlEditor.CreateHyperlink.HyperlinkEditors.UnmanagedHyperlinkTask";

		#endregion Constants		

		#region Private Fields

		private ArrayList hyperlinkTypeResolvers = new ArrayList();
		private HrefResolverCollection hrefResolver = new HrefResolverCollection();
		private AttributesUpdaterCollection attributesUpdater = new AttributesUpdaterCollection();                

		#endregion

		#region Constructor(s)

		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlFeatures"/> class.
		/// </summary>
		public HtmlFeatures() {
			EntityUtils.RestoreBuiltInEntity(hrefResolver);
			EntityUtils.RestoreBuiltInEntity(attributesUpdater);            
        }

		#endregion

		#region Public members

		/// <summary>
		/// Create a hyperlink depending on the anchor. If there is no anchor, the webpage hyperlink is created.
		/// </summary>
		/// <param name="anchor">The anchor.</param>
		/// <param name="htmlText">The html text</param>
		/// <returns>The hyperlink.</returns>
		public IHyperlink CreateHyperlink(IHTMLAnchorElement anchor, string htmlText) {
            Type hyperlinkType;
            if (anchor == null)
                hyperlinkType = ReflectionUtils.RequireType(WebpageHyperlinkType);
            else {
                HyperlinkAttributeCollection anchorAttributes = new HyperlinkAttributeCollection();
                anchorAttributes.FromAnchor(anchor);
                hyperlinkType = CreateHyperlinkByAnchorAttributes(anchorAttributes);
                if (hyperlinkType == null)
                    hyperlinkType = CreateHyperlinkByHref(anchor.href);
            }

            IHyperlink hyperlink = (IHyperlink)Activator.CreateInstance(hyperlinkType);
            hyperlink.Initialize(anchor, htmlText, (htmlText == null) || (XmlUtils.IsPlainText(htmlText)));            
            return hyperlink;
        }

        private static Type CreateHyperlinkByHref(string href) {
            Type hyperlinkType = typeof(UnmanagedHyperlink);
            if ((href != null) && (href.StartsWith("mailto:")))
                hyperlinkType = typeof(EmailHyperlink);
            return hyperlinkType;
        }

        /// <summary>
        /// Gets the href resolver.
        /// </summary>
        /// <value>The href resolver.</value>
		public IHrefResolverCollection HrefResolver {
			get {
				return hrefResolver;
			}
		}

		/// <summary>
		/// Gets the attributes updater.
		/// </summary>
		/// <value>The attributes updater.</value>
		public IAttributesUpdaterCollection AttributesUpdater {
			get {
				return attributesUpdater;
			}
		}

		/// <summary>
		/// Registries the custom hyperlink type resolver. The caller is responsibe to provide a valid type resolver.
		/// </summary>
		/// <param name="typeResolver">The hyperlink type resolver.</param>
		public void RegistryHyperlinkTypeResolver(IHyperlinkTypeResolver typeResolver) {
            this.hyperlinkTypeResolvers.Add(typeResolver);
		}

        private Type CreateHyperlinkByAnchorAttributes(IHtmlAttributeCollection anchorAttributes) {
            foreach (IHyperlinkTypeResolver hyperlinkTypeResolver in hyperlinkTypeResolvers)
                if (hyperlinkTypeResolver.IsAnchorCreatedByThisFactory(anchorAttributes))
                    return hyperlinkTypeResolver.HyperlinkType;
            return null;
        }

		/// <summary>
		/// Creates a standart hyperlink task.
		/// </summary>
		/// <returns>The standart hyperlink task object instance.</returns>
		public IHyperlinkSelectorTask CreateStandartHyperlinkTask() {            
            HyperlinkEditorCollection editors = new HyperlinkEditorCollection();

            editors.Add(WebsiteHyperlinkSelectorTask);            
            editors.Add(EmailHyperlinkTask);
            editors.Add(CatalogueHyperlinkSelectorTask);
            editors.Add(UnmanagedHyperlinkTask);            

            return new CreateHyperlinkTask(editors);
		}

		/// <summary>
		/// Creates a hyperlink task depending on the <see cref="MediaHyperlinkSelectionTaskType"/>
		/// </summary>
		/// <returns>The media hyperlink task.</returns>
		public IHyperlinkSelectorTask CreateMediaHyperlinkTask() {
			if (mediaHyperlinkSelectionTaskType == null)
				throw new InvalidOperationException("MediaHyperlinkSelectionTaskType is not initialized.");

			HyperlinkEditorCollection editors = new HyperlinkEditorCollection();
            editors.Add(this.MediaHyperlinkSelectionTaskType.FullName);

			return new CreateHyperlinkTask(editors);
		}

		#endregion

		#region Public properties

		private Type mediaHyperlinkSelectionTaskType = null;

		/// <summary>
		/// Mediu hyperlink task type.
		/// </summary>
		public Type MediaHyperlinkSelectionTaskType {
			get {
				return mediaHyperlinkSelectionTaskType;
			}
			set {
				mediaHyperlinkSelectionTaskType = value;
			}
		}

		#endregion Public properties
	}
}
