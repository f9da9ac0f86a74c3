using System;

using ZalmeLin.Framework;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.ProductManagement.Common
{
	/// <summary>
	/// Edits a catalogue row that owns media: its HTML descriptions are edited with the row as
	/// media owner, and its images are chosen in media editor tasks started with it.
	/// </summary>
	public class EntityWithNameIdAndImagesEditorTask : BaseRowBridge
	{
		private HtmlEditorConfiguration htmlEditorConfiguration = null;
		private IMediaLibraryTransaction mediaLibraryTransaction;

		public EntityWithNameIdAndImagesEditorTask()
		{
		}

		/// <summary>
		/// Configuration of the HTML editors of the row's descriptions.
		/// </summary>
		public HtmlEditorConfiguration HtmlEditorConfiguration
		{
			get
			{
				if (htmlEditorConfiguration == null)
				{
					htmlEditorConfiguration = new HtmlEditorConfiguration((IMediaOwner)ObjectEditor.Model);
				}
				return htmlEditorConfiguration;
			}
		}

		/// <summary>
		/// The media chosen while the row is edited are kept with the row's OK and dropped with its Cancel.
		/// </summary>
		protected override void SetUp()
		{
			base.SetUp();
			mediaLibraryTransaction = Catalogue.MediaLibrary.CreateTransaction();
		}

		protected override void Commit()
		{
			base.Commit();
			mediaLibraryTransaction.Commit();
		}

		protected override void Rollback()
		{
			base.Rollback();
			mediaLibraryTransaction.Dispose();
		}

		/// <summary>
		/// The tasks started along with this one (media editors, the product's tax list) show their
		/// parts in the places this editor's part holds for them; this editor stays the active one.
		/// </summary>
		protected override void OnStarted(EventArgs e)
		{
			base.OnStarted(e);
			ActivateStartedChildren();
		}

		/// <summary>
		/// A media editor started with this task may hold the activation while this task finishes: its
		/// end then activates the list that started this task before the row is saved. The list is
		/// activated again, or checked again if it kept the activation, so that it shows the saved row.
		/// </summary>
		protected override void Store()
		{
			base.Store();
			Context.ParentTask.Activate();
			Context.ParentTask.CheckOutOfDate();
		}

		/// <summary>
		/// Starts a media editor on the given data along with this task.
		/// </summary>
		protected void AddPostponedMediaEditorTask(MediaEditorData mediaEditorData)
		{
			AddPostponedChildren(FeatureSet.Features.MediaLibraryFeatures.CreateEditor(), mediaEditorData);
		}
	}
}
