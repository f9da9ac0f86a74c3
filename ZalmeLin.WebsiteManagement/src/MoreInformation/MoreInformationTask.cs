/*
 * Lets the user rename a website and choose where its media library files live, and exposes
 * read-only details such as the last publish value, template data, domain and license key. SetUp
 * must run first: it loads the Website model, begins editing its name, and seeds the location mode
 * and folder from the media library's current location. Validate checks the name and, for an
 * absolute location, that the folder can be ensured and is empty or already in use. Commit then
 * moves the library, resets website previews and saves. Two change events let bound controls
 * follow the path and whether it is editable.
 */
using System;
using System.IO;
using System.Windows.Forms;

using ZalmeLin.TemplateManagement;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.WebsiteManagement.MoreInformation
{
	public class MoreInformationTask : Task
	{
		public MoreInformationTask() {}

		public string WebsiteName
		{
			get
			{
				return website.Name;
			}
			set
			{
				website.Name = value;
			}
		}

		/// <summary>
		/// Raises SelectedPathChanged on every set, even when the value is unchanged, so bound
		/// controls refresh after ChooseFolder or SetUp.
		/// </summary>
		public string SelectedPath
		{
			set
			{
				selectedPath = value;

				if(SelectedPathChanged != null)
				{
					SelectedPathChanged(this, EventArgs.Empty);
				}
			}
			get
			{
				return selectedPath;
			}
		}
		/// <summary>
		/// Raises IsSelectedPathEnabledChanged because IsSelectedPathEnabled is derived from this
		/// value.
		/// </summary>
		public LocationMode LocationMode
		{
			set
			{
				locationMode = value;

				if(IsSelectedPathEnabledChanged != null)
				{
					IsSelectedPathEnabledChanged(this, EventArgs.Empty);
				}
			}
			get
			{
				return locationMode;
			}

        }

		public event EventHandler IsSelectedPathEnabledChanged;
		public event EventHandler SelectedPathChanged;

		public void ChooseFolder()
		{
			using(FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
			{
				folderBrowserDialog.SelectedPath = SelectedPath;

				// The path is replaced only when the dialog is confirmed; cancelling keeps the
				// previous value.
				if(folderBrowserDialog.ShowDialog(BaseForm.DefaultDailogOwner) == DialogResult.OK)
				{
					SelectedPath = folderBrowserDialog.SelectedPath;
				}
			}
		}

		public bool IsSelectedPathEnabled
		{
			get
			{
				return LocationMode == LocationMode.Absolute;
			}
		}

		protected override void Commit()
		{
			base.Commit();

			if(LocationMode == LocationMode.Absolute)
			{

				string folderPath = FileUtils.GetLongFolderPath(SelectedPath);

				MediaLibrary.MoveTo(FeatureSet.Features.MediaLibraryFeatures.CreateAbsoluteLocation(folderPath));
			}
			else
			{
				MediaLibrary.MoveTo(FeatureSet.Features.MediaLibraryFeatures.CreateEmbededLocation(MediaLibrary));
			}

			website.NotifyResetWebsitePreviews();

			website.Save();
		}

		IMediaLibrary MediaLibrary
		{
			get
			{
				return website.MediaLibrary;
			}
		}

		public override void Validate()
		{
			base.Validate();

			if(StringUtils.IsEmpty(WebsiteName))
			{
				throw new ValidationException("#please_enter_website_name");
			}

			if(locationMode == LocationMode.Absolute)
			{
                    try
                    {
                        FileUtils.EnsureFolderExists(SelectedPath);
                    }
                    catch(Exception exception)
                {
					// Only these path-related errors become a validation message carrying the
					// system text; any other exception is rethrown unchanged.
					if(exception is PathTooLongException
						|| exception is UnauthorizedAccessException
						|| exception is ArgumentException
						|| exception is NotSupportedException)
					{
						Messages.ThrowValidationException("#please_enter_valid_media_path", exception.Message);
					}

					throw;
				}

				// A non-empty folder is accepted only when it is already the library's absolute
				// location, so saving again without moving does not fail.
				bool isCurrentLocation = MediaLibrary.Location.Mode == LocationMode.Absolute
					&& FileUtils.IsFolderPathEquals(SelectedPath, MediaLibrary.Location.FilesPath);

				if(!isCurrentLocation && !FileUtils.IsFolderIsClear(SelectedPath))
                {
					Messages.ThrowValidationException("#please_enter_media_path_empty_or_new");
				}
			}

		}
		protected override void SetUp()
		{
			base.SetUp();

			TaskTitle = "More Information";

			this.website = (Website)this.ObjectEditor.RequireModel(typeof(Website));

			this.ObjectEditor.BeginEdit("Name");

			locationMode = MediaLibrary.Location.Mode;

			// An embedded library gets a suggested folder under the websites folder named after
			// the website, e.g. Shop gives Shop_MediaFiles. The mode is assigned to its field, so
			// no enabled-state event fires here, but SelectedPathChanged does.
			SelectedPath = locationMode == LocationMode.Embeded ?
				FileUtils.CombineFolderPath(LocationUtils.MyWebsitesFolder, string.Format("{0}_MediaFiles", website.Name)) :
				MediaLibrary.Location.FilesPath;
		}

		public string LastPublished
		{
			get
			{
				// Returns Never when the website has no recorded publish value.
				if(!StringUtils.IsEmpty(this.website.LastPublished))
				{
					return this.website.LastPublished;
				}

				return "Never";
			}
		}

		public string TemplateName
		{
			get
			{
				return this.website.Template.TemplateName;
			}
		}

		public string TemplateCategory
		{
			get
			{
				return this.website.Template.Category;
			}
		}

		public string TemplateMenuLevel
		{
			get
			{
				return this.website.Template.MenuLevel.ToString();
			}
		}

		public string TemplateVersion
		{
			get
			{
				return this.website.Template.TemplateVersion;
			}
		}

		public string DomainName
		{
			get
			{
				return this.website.DomainName;
			}
		}

		public string License
		{
			get
			{
				return this.website.SafeLicense.Key;
			}
		}
		private Website website;
		private LocationMode locationMode;
		private string selectedPath;
	}
}
