using System;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.Framework.HtmlEditorService.Hyperlinks
{
	/// <summary>
	/// A task that edits one kind of hyperlink (its SupportedHyperlinkType) as a child of the link
	/// dialog; its model is the html editor configuration.
	/// </summary>
	public abstract class HyperlinkSelectorTask : Task, IHyperlinkSelectorTask
	{
		#region Private Fields

		private IHyperlink hyperlink;

		#endregion

		#region Constructor(s)

		protected HyperlinkSelectorTask()
		{
		}

		#endregion

		#region Public members

		/// <summary>
		/// The hyperlink edited. A hyperlink of another kind is replaced by a blank one of the supported
		/// kind that takes its text.
		/// </summary>
		public IHyperlink Hyperlink
		{
			get { return hyperlink; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				if (IsAppropriateHyperlink(value))
				{
					hyperlink = value;
				}
				else
				{
					hyperlink = CreateBlankHyperlink();
					hyperlink.CopyTextValuesFrom(value);
				}
				AfterHyperlinkChanged();
			}
		}

		public virtual bool IsAppropriateHyperlink(IHyperlink hyperlink)
		{
			return SupportedHyperlinkType.IsInstanceOfType(hyperlink);
		}

		public IHyperlink CreateBlankHyperlink()
		{
			return (IHyperlink) Activator.CreateInstance(SupportedHyperlinkType);
		}

		public virtual void ValidateHyperlink()
		{
			if (hyperlink != null)
			{
				hyperlink.Validate();
			}
		}

		#endregion

		#region Protected members

		/// <summary>
		/// Until the dialog hands it its hyperlink, the task edits a blank one.
		/// </summary>
		protected override void SetUp()
		{
			base.SetUp();
			if (hyperlink == null)
			{
				hyperlink = CreateBlankHyperlink();
			}
		}

		protected abstract Type SupportedHyperlinkType
		{
			get;
		}

		/// <summary>
		/// Called after the hyperlink is set: subclasses tell that their bound values changed.
		/// </summary>
		protected virtual void AfterHyperlinkChanged()
		{
		}

		/// <summary>
		/// The configuration of the editor the link is made in: the model of the task.
		/// </summary>
		protected HtmlEditorConfiguration HtmlEditorConfiguration
		{
			get { return Context == null ? null : ObjectEditor.Model as HtmlEditorConfiguration; }
		}

		#endregion
	}
}
