/*
 * Backs the editor for formats without their own editor: SetUp picks up the usage's UnknownModel,
 * and Description shows its text read-only through the text box that UnknownEditorPart binds.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Formats.UnknownFormat {
	public class UnknownEditorTask : Task, IMediaModelEditorTask {
		

		private MediaEditorData mediaEditorData;
		private UnknownModel model;

		protected override void SetUp() {
			base.SetUp ();
			mediaEditorData = (MediaEditorData)ObjectEditor.Model;
			IMediaUsage usage = mediaEditorData.MediaUsage;
			if(usage == null) {
				throw new NullReferenceException("MediaUsage");
			}
			// The cast fails for any media model that is not an UnknownModel.
			model = (UnknownModel)usage.File.MediaModel; 
		}

		protected override void Commit() {
			base.Commit();
		}

		public string Description {
			get { return model.Description; }
		}
	}
}
