/*
 * Declares where library files live: files path, per-file path, file name allocation, mode and
 * folder creation.
 */
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IMediaLibraryLocation : IEntityObject{
		string FilesPath{get;}
		string GetFilePath(string fileName);
		string AllocateFileName(string desiredFileName);

		LocationMode Mode {get;}
		void EnsureFilesPathExists();
	}
}
