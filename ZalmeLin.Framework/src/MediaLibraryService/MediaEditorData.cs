/*
 * Holds the state a media editor works on: the owner whose library resolves usages, the selected
 * usage, fixed constraints, and the optional alignment and style. Instances are made only through
 * the internal constructor, which MediaEditorDataBuilder calls. Every change of the selected usage
 * goes through the MediaUsage setter, whether it is set directly, by id or by cloning. So
 * MediaUsageChanged fires once per real change and not when the same usage is assigned again.
 */
using ZalmeLin.Framework.EditFlow.Descriptions;
using ZalmeLin.Framework.MediaLibraryService.Descriptions;

namespace ZalmeLin.Framework.MediaLibraryService
{
	public class MediaEditorData
	{
		public enum Align { Left, Right }

		public event System.EventHandler MediaUsageChanged;

		private IMediaOwner mediaOwner;
		private IMediaUsage mediaUsage;
		private MediaEditorConstrains constrains;
      
		private bool hasMediaAlign;
		private Align  mediaAlign;
		private MediaEditorStyle editorStyle;

		internal MediaEditorData(IMediaOwner mediaOwner, IMediaUsage mediaUsage, 
			MediaEditorConstrains constrains, bool hasMediaAlign) 
		{
			this.mediaOwner = mediaOwner;
			this.mediaUsage = mediaUsage;
			this.constrains = constrains;
			this.hasMediaAlign = hasMediaAlign;
		}



		public IMediaUsage MediaUsage 
		{
			get { return mediaUsage; }
			set 
			{
				// Reference comparison, so assigning the same usage again raises no event.
				if (mediaUsage == value) { return; }
				mediaUsage = value;
            
				if (MediaUsageChanged != null) 
				{
					MediaUsageChanged.Invoke(this, System.EventArgs.Empty);
				}

			}
		}


		public IMediaOwner MediaOwner 
		{
			get { return mediaOwner; }
		}


		public bool IsSharedMediaFile
		{
			get { return mediaUsage.File.IsShared(MediaOwner); }
		}


		/// <summary>
		/// Copies the current usage's file and selects a new usage of that copy for the same owner,
		/// so edits stop touching the original file; the setter raises MediaUsageChanged.
		/// </summary>
		public void CloneMediaFile()
		{
			IMediaFile duplicateFile = mediaUsage.File.Duplicate();
			MediaUsage = duplicateFile.Usages.AddNew(MediaOwner);
		}


		public IMediaLibrary MediaLibrary
		{
			get { return mediaOwner.MediaLibrary; }
		}


		public string MediaUsageId
		{
			get 
			{
				if (mediaUsage == null) 
				{
					return null;
				}
				else 
				{
					return mediaUsage.Id;
				}
			}			
			set 
			{
				// An id that is not in the owner's library clears the selection instead of
				// throwing.
				if (MediaLibrary.Usages.Contains(value))
				{
					MediaUsage = MediaLibrary.Usages[value];
				}
				else
				{
					MediaUsage = null;
				}
			}
		}


		public MediaEditorConstrains Constrains 
		{ 
			get { return constrains; } 
		}


		public Align MediaAlign
		{
			get { return mediaAlign; }
			set { mediaAlign = value; }
		}


		public bool HasMediaAlign
		{
			get { return hasMediaAlign; }
		}

		
		public MediaEditorStyle EditorStyle
		{
			get { return editorStyle; }
			set { editorStyle = value; }
		}
	}
}
