/*
 * Stores attached image files on top of a transactional attached-files base, and keeps each file's
 * SmartImageInformation in the Tag of that file's AttachedFileInformation. GetImage fills in
 * missing metadata from the decoded image on first read. UpdateImage and Add take the metadata
 * straight from the image they write. OnLoaded builds the AttachedImagesFiles helper from the
 * directory of the images data entry, and FilesFolder depends on that helper unless an explicit
 * folder applies. FixFileNotFound supplies a generated placeholder image stream for a missing
 * file.
 */
using System;
using System.IO;
using System.Resources;
using System.Drawing;
using System.Drawing.Imaging;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.AttachedFiles;
using ZalmeLin.Framework.AttachedImages.Exceptions;

namespace ZalmeLin.Framework.AttachedImages
{
	/// <summary>
	/// Provides images with thumbnail holders.
	/// </summary>
	public class AttachedImagesStore: AbstractAttachedFilesStoreWithTransaction, IAttachedImagesStore
	{
		private static NLog.Logger Logger = LogUtils.GetDisabledLoggerFor(typeof(AttachedImagesStore));
		/// <summary>
		/// Null until OnLoaded runs; while it is null, FilesFolder throws unless the explicit
		/// Folder-mode path applies.
		/// </summary>
		AttachedImagesFiles files = null;

		#region Construction
		public AttachedImagesStore() : base()
		{
		}
		#endregion

		#region SmartImageInformation storage methods
		/// <summary>
		/// Returns null when the record's Tag is empty or holds something other than a
		/// SmartImageInformation, so callers must handle missing metadata.
		/// </summary>
		protected SmartImageInformation GetSmartImageInformation(string id)
		{
			AttachedFileInformation info = RequireFileInformation(id); 
			return info.Tag as SmartImageInformation;
		}

		protected void SetSmartImageInformation(string id, SmartImageInformation smartImageInformation)
		{
			AttachedFileInformation info = RequireFileInformation(id); 
			info.Tag = smartImageInformation;
		}
		#endregion
		
		#region Store methods

		/// <summary>
		/// When no metadata is stored yet, the image is decoded with an empty-size placeholder
		/// info, and then its real size is stored. The Size setter clamps it to the Default type's
		/// 4096 limit, so a 5000x2000 image is recorded as 4096x1638.
		/// </summary>
		public SmartImage GetImage(string id)
		{
			SmartImageInformation info = GetSmartImageInformation(id);

			try
			{
				if (info == null)
				{
					info = new SmartImageInformation(Size.Empty);
					SmartImage image = SmartImage.FromStream(GetCopyStream(id), info);
					info.Size = image.Size;
					SetSmartImageInformation(id, info);
					return image;
				}
				else
				{
					return SmartImage.FromStream(GetCopyStream(id), info);
				}
			}
			catch(CannotCreateImageException exception)
			{
				// A decoder failure is rethrown with the file path attached, so callers see which
				// stored file is unreadable.
				throw new ImageFileCorruptedException(GetFilePath(id), exception);
			}
		}

		public void UpdateImage(string id, SmartImage image)
		{
			// The metadata is replaced only after SaveOriginal returns, so a failed write leaves
			// the old metadata in place.
			using(Stream s = GetWriteStream(id))
			{
				image.SaveOriginal(s);
				SetSmartImageInformation(id, image.GetSmartImageInformation());
			}
		}

		public AttachedFileInformation Add(SmartImage image, string baseFileName, string owner)
		{
			// The image is serialized into memory and rewound to position 0 so base.Add reads it
			// from the start. The extension comes from the image's raw format, so formats unknown
			// to ImageExtensionChecker, such as Emf, throw ArgumentException before anything is
			// added. Any extension on baseFileName is dropped.
			using(MemoryStream stream = new MemoryStream())
			{
				// seek and save
				image.SaveOriginal(stream);
				stream.Seek(0, SeekOrigin.Begin);

				ImageExtensionChecker checker = ImageExtensionChecker.GetInstance();
				string extension = checker.GetExtensionByImageFormat(image.FormatInformation.RawFormat);

				AttachedFileInformation info = base.Add(stream, Path.GetFileNameWithoutExtension(baseFileName), extension, owner);
				SetSmartImageInformation(info.Id, image.GetSmartImageInformation());
				return info;
			}
		}
		#endregion

		#region Data operations

		public override string FilesFolder
		{
			get 
			{
				// In Folder mode a non-empty explicit folder takes precedence; otherwise the
				// folder comes from the helper created in OnLoaded.
				if (StorageMode == FilesStorageMode.Folder && !StringUtils.IsEmpty(ExpliciteFilesFolder))
					return ExpliciteFilesFolder;
				if (files == null)
				    throw new InvalidOperationException("Files is null");
				return files.EmbededImagesFolder;
			}
		}

		/// <summary>
		/// Draws an 11x11 white square with a red border and a red X across it, and encodes it in
		/// the format implied by the id's extension. The stream is rewound so it can be read from
		/// the start, and the caller owns it.
		/// </summary>
		protected override Stream FixFileNotFound(string id)
		{
			Stream result = new MemoryStream();

			using(Bitmap bitmap = new Bitmap(11, 11))
			{
				using(SolidBrush brush = new SolidBrush(Color.White))
				using(Pen pen = new Pen(Color.Red, 1))
				using(Graphics grfx = Graphics.FromImage(bitmap))
				{
					grfx.FillRectangle(brush, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
					grfx.DrawRectangle(pen, 0, 0, bitmap.Size.Width - 1, bitmap.Size.Height - 1);
					grfx.DrawLine(pen, 0, 0, bitmap.Size.Width - 1, bitmap.Size.Height - 1);
					grfx.DrawLine(pen, bitmap.Size.Width - 1, 0, 0, bitmap.Size.Height - 1);
				}
				bitmap.Save(result, GetImageFormat(id));
				result.Seek(0, SeekOrigin.Begin);
			}

			return result;
		}

		protected ImageFormat GetImageFormat(string id)
		{
			ImageFormat result = ImageFormat.Jpeg;

			// Substring(1) strips the leading dot from the extension; an id with no extension
			// gives an empty string, on which Substring(1) throws. Unknown extensions fall back to
			// Jpeg, so "photo.TIFF" gives Tiff and "a.xyz" gives Jpeg.
			string extension = Path.GetExtension(id).ToLower().Substring(1);
			switch(extension)
			{
			case "dib": result = ImageFormat.MemoryBmp; break;
			case "bmp": result = ImageFormat.Bmp; break;
			case "emf": result = ImageFormat.Emf; break;
			case "exif": result = ImageFormat.Exif; break;
			case "gif": result = ImageFormat.Gif; break;
			case "ico": result = ImageFormat.Icon; break;
			case "jpeg": result = ImageFormat.Jpeg; break;
			case "jpg": result = ImageFormat.Jpeg; break;
			case "png": result = ImageFormat.Png; break;
			case "tiff": result = ImageFormat.Tiff; break;
			case "wmf": result = ImageFormat.Wmf; break;
			default: result = ImageFormat.Jpeg; break;
			}
            
			return result;
		}

		#endregion

		#region Methods
		/// <summary>
		/// Reassigning Size re-applies the constraint of each record's current ImageType to the
		/// stored value. This matters after SmartImageConstraintCollection.UpdateConstraints
		/// changes the limits. Records with no metadata are skipped.
		/// </summary>
		public void ApplyImagesConstraints()
		{
			foreach(string id in this)
			{
				SmartImageInformation smartImageInformation = GetSmartImageInformation(id);
				if(smartImageInformation != null)
				{
					smartImageInformation.Size = SmartImageConstraintCollection.Instance[smartImageInformation.ImageType].ApplySizeConstraint(smartImageInformation.Size);
				}
			}
		}
		#endregion
		
		#region IStorableObject Members

		public override string DataEntityId
		{
			get	{ return AttachedImagesFiles.ImagesXmlFileName; }
		}

		/// <summary>
		/// The base load runs first; then the images data entry is looked up by DataEntityId, and
		/// its local directory becomes the root for AttachedImagesFiles.
		/// </summary>
		protected override void OnLoaded(EventArgs e)
		{
			base.OnLoaded(e);
			using(IDataSourceAccessor accessor = this.DataSource.CreateAccessor())
			{
				IDataEntry entry = accessor.Entries[DataEntityId];
				string folder = Path.GetDirectoryName(entry.LocalPath);

				files = new AttachedImagesFiles(folder);
			}
		}
		#endregion
		
		/// <summary>
		/// When metadata is missing, the image is decoded through GetImage, which also stores the
		/// newly created metadata, and the image is disposed once its information has been read.
		/// </summary>
		public SmartImageInformation GetOrCreateSmartImageInformation(string id)
		{
			SmartImageInformation result = GetSmartImageInformation(id);
			if(result == null)
			{
				using(SmartImage image = GetImage(id))
				{
					result = image.GetSmartImageInformation();
				}
			}
			return result;
		}
	}
}
