using mshtml;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.HtmlEditorService.Hyperlinks
{
	/// <summary>
	/// A hyperlink of the html editor: its text and the state its subclass reads from and writes to the
	/// anchor's attributes.
	/// </summary>
	public abstract class AbstractHyperlink : IHyperlink
	{
		#region Private Fields

		private string text = string.Empty;
		private bool isTextHyperlink = true;
		private NavigationTarget navigationTarget = NavigationTarget.SameWindow;

		#endregion

		#region Constructor(s)

		protected AbstractHyperlink()
		{
		}

		#endregion

		#region Public members

		public abstract string Href
		{
			get;
		}

		public string Text
		{
			get { return text; }
			set { text = value == null ? string.Empty : value; }
		}

		public bool IsTextHyperlink
		{
			get { return isTextHyperlink; }
		}

		public NavigationTarget NavigationTarget
		{
			get { return navigationTarget; }
			set { navigationTarget = value; }
		}

		/// <summary>
		/// Takes the text and, when there is an anchor, the state its attributes hold.
		/// </summary>
		public void Initialize(IHTMLAnchorElement anchor, string text, bool isTextHyperlink)
		{
			Text = text;
			this.isTextHyperlink = isTextHyperlink;
			if (anchor != null)
			{
				HyperlinkAttributeCollection attributes = new HyperlinkAttributeCollection();
				attributes.FromAnchor(anchor);
				InitializeCurrentStateByAttributes(attributes);
			}
		}

		/// <summary>
		/// Writes the current state to the anchor's attributes.
		/// </summary>
		public void ToAnchor(IHTMLAnchorElement anchor)
		{
			HyperlinkAttributeCollection attributes = new HyperlinkAttributeCollection();
			attributes.FromAnchor(anchor);
			SetAttributesByCurrentState(attributes);
			attributes.ToAnchor((IHTMLElement) anchor);
		}

		/// <summary>
		/// Takes the text of another hyperlink (when the user changes the kind of the link).
		/// </summary>
		public void CopyTextValuesFrom(IHyperlink hyperlink)
		{
			Text = hyperlink.Text;
			isTextHyperlink = hyperlink.IsTextHyperlink;
		}

		/// <summary>
		/// A text hyperlink needs a text.
		/// </summary>
		public virtual void Validate()
		{
			if (IsTextHyperlink && StringUtils.IsEmpty(Text))
			{
				throw new ValidationException(ResourceMgr.GetRS(typeof(AbstractHyperlink), "#hyperlink_text_is_empty"));
			}
		}

		#endregion

		#region Protected members

		protected virtual void InitializeCurrentStateByAttributes(HyperlinkAttributeCollection attributes)
		{
			navigationTarget = attributes[HyperlinkAttributeCollection.TargetAttributeName] == "_blank" ? NavigationTarget.NewWindow : NavigationTarget.SameWindow;
		}

		protected virtual void SetAttributesByCurrentState(HyperlinkAttributeCollection attributes)
		{
			attributes.Href = Href;
			attributes[HyperlinkAttributeCollection.TargetAttributeName] = navigationTarget == NavigationTarget.NewWindow ? "_blank" : string.Empty;
		}

		#endregion
	}
}
