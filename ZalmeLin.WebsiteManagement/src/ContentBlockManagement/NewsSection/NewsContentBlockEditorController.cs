/*
 * Provides an edit task for a news block. Date, Title and Text forward directly to the block.
 * SetUp builds media editor data from the block's current image and alignment, then queues it as a
 * postponed media editor task. Commit copies the chosen usage id and alignment back onto the
 * block. Commit needs SetUp to have run first, because it reads the data SetUp stored.
 */
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.TextSection;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.NewsSection
{
	public class NewsContentBlockEditorController : ContentBlockEditorTask
	{
		public NewsContentBlockEditorController() : base()
		{
		}

		public NewsContentBlock NewsContentBlock
		{
			get
			{
				return (NewsContentBlock)ContentBlock;
			}
		}

		public System.DateTime Date
		{
			get
			{
				return NewsContentBlock.Date;
			}
			set
			{
				NewsContentBlock.Date = value;
			}
		}

		public string Title
		{
			get
			{
				return NewsContentBlock.Title;
			}
			set
			{
				// Setting Title makes the block refresh its name.
				NewsContentBlock.Title = value;
			}
		}

		public string Text
		{
			get
			{
				return NewsContentBlock.Text;
			}
			set
			{
				NewsContentBlock.Text = value;
			}
		}

		/// <summary>
		/// Shared between SetUp and Commit; it stays null until SetUp runs.
		/// </summary>
		MediaEditorData editorDataResult;

		protected override void SetUp()
		{
			base.SetUp();

			MediaEditorDataBuilder builder = new MediaEditorDataBuilder(NewsContentBlock);
			builder.MediaUsageId = NewsContentBlock.ImageId;
			// The editor is limited to images, uses the images-library style and offers alignment,
			// starting from the block's current value.
			builder.ImagesOnly = true;
			builder.EditorStyle = MediaEditorStyle.ImagesLibrary;
			builder.HasMediaAlign = true;
			builder.MediaAlign = NewsContentBlock.ImageAlign;
			editorDataResult = builder.Result();
			AddPostponedMediaEditorTask(editorDataResult);
		}

		protected override void Commit()
		{
			// Written before base.Commit, so the commit includes the image and alignment chosen in
			// the media editor.
			NewsContentBlock.ImageId = editorDataResult.MediaUsageId;
			NewsContentBlock.ImageAlign = editorDataResult.MediaAlign;

			base.Commit();
		}
	}
}
