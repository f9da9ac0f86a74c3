/*
 * Describes one media format as an entity: its id, display name, file extensions and the class
 * names of its model and editor, which it creates by reflection. The owning MediaFormatCollection
 * sets MediaLibraryOwner when it registers the format.
 */
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.MediaLibraryManagement.Formats {
	/// <summary>
	/// Summary description for MediaFormat.
	/// </summary>
	public class MediaFormat : EntityObject, IMediaFormat {
		
		private string id;
		private string modelClassName;
		private string editorClassName;
		private string displayName;
		private IMediaLibrary mediaLibraryOwner;
		private ExtensionCollection extensions = new ExtensionCollection();

		public MediaFormat() {
		}

		internal IMediaLibrary MediaLibraryOwner {
			get {
				return mediaLibraryOwner;
			}
			set {
				mediaLibraryOwner = value;
			}
		}

		/// <summary>
		/// ModelClassName must name an AbstractMediaModel subclass, or the cast throws; the new
		/// model is tagged with this format's Id.
		/// </summary>
		public IMediaModel CreateMediaModel() {
			AbstractMediaModel model = (AbstractMediaModel)ReflectionUtils.CreateObject(this.ModelClassName);
			model.FormatId = this.Id;
			return model;
		}

		public IMediaModelEditorTask CreateEditor() {
			return (IMediaModelEditorTask)ReflectionUtils.CreateObject(this.EditorClassName);
		}

		public string Id {
			get { return id; }
			set { id = value; }
		}

		public string ModelClassName {
			get { return modelClassName; }
			set { modelClassName = value; }
		}

		public string EditorClassName {
			get { return editorClassName; }
			set { editorClassName = value; }
		}

		public string DisplayName {
			get { return displayName; }
			set { displayName = value; }
		}

		[PartOfCompositeEntity]
		public ExtensionCollection Extensions {
			get { return extensions; }
		}


		public override string ToString() {
			return displayName;
		}


		/// <summary>
		/// With display name Images and extensions .jpg and .png, this gives Images
		/// (*.jpg;*.png)|*.jpg;*.png, the description and pattern pair a file dialog filter uses.
		/// </summary>
		public string FileDialogFilter {
			get {
				return string.Format("{0} ({1})|{2}", this, this.Extensions, this.Extensions);
			}
		}
	}
}
