using System.Drawing;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.TemplateManagement;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
	/// <summary>
	/// Update the current image constraints.
	/// </summary>
	public class UpdateImageConstraintsTask : Task
	{
		#region Private members
		private int fullSizeDimension;
		private int thumbnailDimension;
		private ITemplate currentTemplate;
		#endregion

		/// <summary>
		/// Consructor
		/// </summary>
		public UpdateImageConstraintsTask(int thumbnailDimension, int fullSizeDimension)
		{
			this.thumbnailDimension = thumbnailDimension;
			this.fullSizeDimension = fullSizeDimension;
		}

		#region Override SetUp()
		/// <summary>
		/// Initializing UpdateImageConstraintsTask
		/// </summary>
		protected override void SetUp()
		{
			base.SetUp ();
			this.TaskTitle = "Update Image Constraints";
			this.currentTemplate = (ITemplate)ObjectEditor.RequireModel(typeof(ITemplate));
		}
		#endregion

		#region Override Commit()
		/// <summary>
		/// To update the image constraints of the product according to template.
		/// </summary>
		protected override void Commit()
		{
			base.Commit ();
			//---Update the constraints before updating the template, this will take care of the links in template---//
			ZalmeLin.Framework.MediaLibraryService.MediaImageConstraintCollection.Instance.UpdateConstraints(this.ThumbnailDimension, this.FullSizeDimension);
			this.currentTemplate.ThumbnailImageSize = this.ThumbnailDimension;
			this.currentTemplate.FullImageSize = this.FullSizeDimension;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Provides access to get/set the Full image size dimesion.
		/// </summary>
		public int FullSizeDimension
		{
			get {return fullSizeDimension;}
			set {fullSizeDimension = value;}
		}

		/// <summary>
		/// Provides access to get/set the thumbnail dimesion.
		/// </summary>
		public int ThumbnailDimension
		{
			get {return thumbnailDimension;}
			set {thumbnailDimension = value;}
		}
		#endregion
	}
}
