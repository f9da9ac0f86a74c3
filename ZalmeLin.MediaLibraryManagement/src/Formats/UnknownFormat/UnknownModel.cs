/*
 * Model for files with no format-specific handling. It lazily builds a description from the file
 * name and the size formatted by FileUtils.ConvertSize.
 */
using System.Xml.Serialization;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.MediaLibraryManagement.Formats.UnknownFormat {

	public class UnknownModel : AbstractMediaModel {
		private string description = null;

		protected override void AfterOutOfDate() {
			base.AfterOutOfDate();
			// Clearing the cache makes the next Description read rebuild it from the file as it is
			// now.
			description = null;
		}

		public string Description {
			get {
				if (description == null) {
                    System.IO.FileInfo fi = new System.IO.FileInfo(MediaFileOwner.LocalPath);
                    description = string.Format("{0}, {1}", fi.Name, ZalmeLin.Framework.CommonUtils.Files.FileUtils.ConvertSize(fi.Length));
				}
				return description;
			}
		}
	}
}
