/*
 * Editor task for a static HTML content block, exposing the block as StaticHtml and passing its
 * Title through for editing.
 */
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.StaticSection
{
	/// <summary>
	/// Summary description for StaticHtmlEditorController.
	/// </summary>
	public class StaticHtmlEditorController : ContentBlockEditorTask
	{
		public StaticHtmlEditorController()
		{
		}

		#region Public properties

		public StaticHtml StaticHtml
		{
			get
			{
				// A reference cast: it throws if ContentBlock is another block type and yields
				// null when ContentBlock is null.
				return (StaticHtml) this.ContentBlock;				
			}
		}

		public string Title
		{
			get
			{
				return this.StaticHtml.Title;
			}
			set
			{
				this.StaticHtml.Title = value;
			}
		}
		#endregion

	}
}
