/*
 * Collects editor options with defaults and turns them into a MediaEditorData in Result. The
 * defaults are no usage, any media type, no alignment, left alignment, all editor parts and the
 * default size. The usage id is resolved against the owner's library only when Result runs, so the
 * outcome follows the library's contents at that moment.
 */
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.MediaLibraryService.Descriptions;
using System;

namespace ZalmeLin.Framework.MediaLibraryService
{
	public class MediaEditorDataBuilder
	{
		private IMediaOwner mediaOwner;
		private string mediaUsageId = null;
		private bool imagesOnly = false;
		private bool hasMediaAlign = false;
		private MediaEditorData.Align mediaAlign = MediaEditorData.Align.Left;
		private MediaEditorStyle editorStyle = MediaEditorStyle.AllParts;
		private MediaSizeType mediaSizeType = MediaSizeType.Default;

		public MediaEditorDataBuilder(IMediaOwner mediaOwner)
		{
			// The owner is required because Result reads its library.
			if (mediaOwner == null) { throw new ArgumentNullException("mediaOwner"); }
			this.mediaOwner = mediaOwner;
		}
		
		
		public string MediaUsageId 
		{
			get { return mediaUsageId; }
			set { mediaUsageId = value; }
		}

		public bool ImagesOnly 
		{
			get { return imagesOnly; }
			set { imagesOnly = value; }
		}
	
		public bool HasMediaAlign 
		{
			get { return hasMediaAlign; }
			set { hasMediaAlign = value; }
		}
	
		public MediaEditorData.Align MediaAlign 
		{
			get { return mediaAlign; }
			set { mediaAlign = value; }
		}

		public MediaEditorStyle EditorStyle 
		{
			get { return editorStyle; }
			set { editorStyle = value;}
		}
		
		public MediaSizeType MediaSizeType 
		{
			get { return mediaSizeType; }
			set { mediaSizeType = value; }
		}

		public MediaEditorData Result()
		{
			// An id missing from the library yields no selected usage; images-only and size type
			// together become the constraints.
			MediaEditorData result = new MediaEditorData(
				mediaOwner, 
				mediaOwner.MediaLibrary.Usages.Contains(mediaUsageId) ? 
					mediaOwner.MediaLibrary.Usages[mediaUsageId] : null,
				new MediaEditorConstrains(imagesOnly, MediaSizeType),
				hasMediaAlign
				);
			result.MediaAlign = MediaAlign;
			result.EditorStyle = EditorStyle;
			return result;
		}
	}
}
