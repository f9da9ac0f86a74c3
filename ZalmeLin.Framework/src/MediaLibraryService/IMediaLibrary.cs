/*
 * Declares a disposable media library entity with an id and a location, which it can move to or
 * simply set. Changes go through transactions or editing scopes, and the library exposes usages,
 * classification, a thumbnail factory, formats and a readiness flag.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IMediaLibrary : IEntityObject, IDisposable{
		string Id {get;}
		IMediaLibraryTransaction CreateTransaction();
		IMediaLibraryEditingScope CreateEditingScope();
		IMediaLibraryLocation Location {get;}
		void MoveTo(IMediaLibraryLocation mediaLibraryLocation);
		void SetLocation(IMediaLibraryLocation mediaLibraryLocation);

		IMediaClassification CreateClassification();

		/// <summary>
		/// PartOfCompositeEntity marks the id service as part of the library entity.
		/// </summary>
		[PartOfCompositeEntity]
		IIdService IdService {get;}

		IMediaLibraryUsageCollection Usages {get;}
		IMediaClassification Classification{get;}
		IThumbnailFactory ThumbnailFactory{get;}
		IMediaFormatCollection Formats{get;}

		void ApplyImageConstraints();		

		bool IsReady {get;}

        /// <summary>
        /// Looks up a media model of the given type by usage id.
        /// </summary>
        IMediaModel SafeGetMediaModelByMediaUsage(Type modelType, string usageId);
    }
}
