/*
 * Loads the whole text of the media file being edited through its DocumentModel during SetUp, and
 * exposes that text read-only through Text. Commit adds nothing to the base commit.
 */
using System;
using System.IO;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Formats.DocumentFormat {
	public class DocumentEditorTask : Task, IMediaModelEditorTask {
		private MediaEditorData mediaEditorData;
		private DocumentModel documentModel;
		private string text;

		protected override void SetUp() {
			base.SetUp();
			mediaEditorData = (MediaEditorData) ObjectEditor.Model;
			IMediaUsage mediaUsage = mediaEditorData.MediaUsage;
			// Fails early when the editor data has no media usage, before the file's model is
			// read.
			if(mediaUsage == null) {
				throw new NullReferenceException("MediaUsage");
			}

			documentModel = (DocumentModel) mediaUsage.File.MediaModel;
			text = documentModel.ReadText();
		}

		protected override void Commit() {
			base.Commit();
		}

		public string Text {
			get { return text; }
		}
	}
}
