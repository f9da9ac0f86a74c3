/*
 * Editor task for a text block. Title and Text pass straight through to the block. The image id
 * and alignment go through a separate media editor data object that SetUp builds, and they are
 * copied back onto the block only in Commit.
 */
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.HtmlEditor;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.TextSection
{
	public class TextContentBlockEditorController: ContentBlockEditorTask
	{
		private MediaEditorData imageData;

		public TextContentBlockEditorController()
		{
		}

		public TextContentBlock TextContentBlock
		{
			get { return (TextContentBlock) ContentBlock; }
		}

		protected override void SetUp()
		{
			base.SetUp();

            // Starts from the block's current image id and alignment, limited to images, in the
            // simple editor style with alignment enabled.
            MediaEditorDataBuilder builder = new MediaEditorDataBuilder(this.TextContentBlock);
			builder.MediaUsageId = TextContentBlock.ImageId;
			builder.ImagesOnly = true;
			builder.EditorStyle = MediaEditorStyle.Simple;
			builder.HasMediaAlign = true;
			builder.MediaAlign = TextContentBlock.ImageAlign;
			imageData = builder.Result();

			// The media data is edited by a separate postponed task instead of being written onto
			// the block directly.
			AddPostponedMediaEditorTask(imageData);
		}

		public IMediaOwner MediaOwner
		{
			get { return TextContentBlock; }
		}

		public string Title
		{
		    get { return TextContentBlock.Title; }
			set { TextContentBlock.Title = value; }
		}

		public string Text
		{
			get { return TextContentBlock.Text; }
            set { TextContentBlock.Text = value; }
		}

		protected override void Commit()
		{
			// Copied before base.Commit, so the block already holds the edited image id and
			// alignment when the base task commits.
			TextContentBlock.ImageId = imageData.MediaUsageId;
			TextContentBlock.ImageAlign = imageData.MediaAlign;
			base.Commit();
		}
	}
}
