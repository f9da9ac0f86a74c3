/*
 * Declares a disposable catalogue of images keyed by string id. It covers lookup, adding, copying,
 * editing and removal, grouping of changes into transactions, and existence, size and count
 * queries. It also exports or copies the images folder elsewhere. The add, copy and removal
 * members take an IAttachedImagesOwner, which in turn exposes its catalogue, so owners and
 * catalogues refer to each other.
 */
using System;
using System.Collections;
using System.Drawing;
using ZalmeLin.Framework.AttachedFiles;
using ZalmeLin.Framework.AttachedImages;
using ZalmeLin.Framework.CommonUtils.Zip;

namespace ZalmeLin.ImageEditor
{
	public interface IImageCatalogue : IDisposable
	{
		SmartImage GetImage(string id);
		
		string AddImage(IAttachedImagesOwner owner, SmartImageType type);
		string AddImage(IAttachedImagesOwner owner);
		string AddImage(IAttachedImagesOwner owner, SmartImage image, string baseFileName);
		
		string CreateCopy(IAttachedImagesOwner copyOwner, string id);
		bool EditImage(string id);
		void EditImage(string id, SmartImage image);
		void RemoveImage(string id);
		void RemoveAllOwnerImages(IAttachedImagesOwner owner);
		
		/// <summary>
		/// BeginTransaction, CommitTransaction and RollbackTransaction are declared together with
		/// InTransaction, which reports the transaction state as a bool.
		/// </summary>
		void BeginTransaction();
		bool InTransaction { get; }
		void CommitTransaction();
		void RollbackTransaction();

		bool Exists(string id);
		bool ExistsInfo(string id);
		AttachedFileInformation RequireFileInformation(string id);
		IEnumerable ImageIds { get; }
		ICollection GetImagesIds();
		Size GetImageSize(string id);
		void ApplyImageConstraints();
		void RemoveUnusedImages(IAttachedImagesOwner imagesOwner);
		string BaseImagesFolder { get; }
		void ExportImagesFolder(string destinationPath);
		bool IsEmbededImages { get; }
		/// <summary>
		/// Only the two members that copy original images take an int hueDifference alongside the
		/// output path; the current-image copies take just the path.
		/// </summary>
		void CopyOriginalImagesToFolderAndAdjust(string outputPath, int hueDifference);
		IFilesOperation CopyOriginalImageCatalogueToFolderAndAdjust(string outputPath, int hueDifference);
		void CopyCurrentImagesToFolder(string outputPath);
		IFilesOperation CopyImageCatalogueToFolder(string outputPath);
		int Count { get; }
		void EnsureBaseImagesFolderExists();
	}
}
