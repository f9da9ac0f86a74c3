/*
 * Base of the section editors (controllers): its model is the content block picked in the page
 * editor, its page (the pattern's EditorPageClassName) binds the controller's properties. The media
 * editor a section needs (its image) runs as a postponed child task shown in the page's image tab.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow
{
	public class ContentBlockEditorTask : Task
	{
		private IUiPart rightTaskBar = null;
		private HtmlEditorConfiguration htmlEditorConfiguration = null;

		public ContentBlockEditorTask()
		{
		}

		public ContentBlock ContentBlock
		{
			get { return (ContentBlock)ObjectEditor.Model; }
		}

		/// <summary>
		/// The right part of the task shown in the active tab of the section's page.
		/// </summary>
		public IUiPart RightTaskBar
		{
			get { return rightTaskBar; }
			set { rightTaskBar = value; }
		}

		public HtmlEditorConfiguration HtmlEditorConfiguration
		{
			get
			{
				if (htmlEditorConfiguration == null)
				{
					htmlEditorConfiguration = new HtmlEditorConfiguration((IMediaOwner)ContentBlock);
				}
				return htmlEditorConfiguration;
			}
		}

		/// <summary>
		/// The media editor started along with this task shows its part in the page's image tab once
		/// it has been activated.
		/// </summary>
		protected override void OnStarted(EventArgs e)
		{
			base.OnStarted(e);
			ActivateStartedChildren();
		}

		protected void AddPostponedMediaEditorTask(MediaEditorData mediaEditorData)
		{
			AddPostponedChildren(FeatureSet.Features.MediaLibraryFeatures.CreateEditor(), mediaEditorData);
		}
	}
}
