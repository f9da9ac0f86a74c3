using System.Drawing;
using System.IO;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IMediaFile : IEntityObject{
		string Id{get;}
		string QualifiedId {get;}
		string LocalPath {get;}
		IMediaModel MediaModel{get;}
		void Remove();
        IMediaFile Duplicate();
		IMediaModelEditorTask CreateEditor();

		//we can't store images in base library - we can store ONLY pointers
		//that's why this collection will be empty if it will be a non-starter
		[PartOfCompositeEntity]
		IMediaFileUsageCollection Usages { get;}
		bool IsShared(IMediaOwner mediaOwner);

		string Name {get;}
		string NameForPublish {get;}
		Image	CreateThumbnail();

		Stream CreateReadStream();
		Stream CreateCopyReadStream();
		Stream CreateWriteStream();

		//set by structure, not for call
		IMediaLibrary MediaLibraryOwner {get;}
		string DesiredCategoryId {get; set;}

		bool IsUnused { get;}
		string Extension {get;}
	}
}
