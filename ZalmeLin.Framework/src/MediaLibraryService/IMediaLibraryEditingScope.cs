/*
 * Declares a disposable editing scope over one library that gives its usages and files and removes
 * dead or all usages of an owner.
 */
using System;

namespace ZalmeLin.Framework.MediaLibraryService {
	public interface IMediaLibraryEditingScope : IDisposable{
		IMediaLibrary MediaLibraryOwner{get;}

		void RemoveDeadUsages(IMediaOwner mediaOwner);
		void RemoveAllUsages(IMediaOwner mediaOwner);

		IMediaLibraryUsageCollection Usages {get;}
		IMediaFileCollection Files {get;}
	}
}
