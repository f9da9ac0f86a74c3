/*
 * Declares an editing scope that can be committed and reports whether it is alive.
 */
namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IMediaLibraryTransaction : IMediaLibraryEditingScope{
		bool IsAlive {get;}
		void Commit();
	}
}
