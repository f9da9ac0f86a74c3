/*
 * Base media model tied to an owning media file. It notices file changes by comparing a stored
 * synchronize string with a fresh one made from the file's last write time (UTC) and its length.
 * When the model is ready and out of date, CheckOutOfData runs the AfterOutOfDate hook and then
 * stores the fresh string. Assigning MediaFileOwner forces the next check to count as out of date.
 * Format is looked up once from the owning library's Formats by FormatId.
 */
using System.Xml.Serialization;
using System.IO;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.Framework.MediaLibraryService {
	public abstract class AbstractMediaModel : EntityObject, IMediaModel {
		private IMediaFile mediaFileOwner = null;
		private IMediaFormat format = null;
		private bool explicitOutOfDate = false;

		private string formatId = null;
		private string synchronizeString = null;

		public void CheckOutOfData() {
			if (!IsReady) {
				return;
			}
			if (IsOutOfDate) {
				// The fresh string is captured before the hook but stored only after it, so
				// IsOutOfDate still reports true while AfterOutOfDate runs.
				string tmpSynchronizeString = GenerateSynchronizeString();
				AfterOutOfDate();
				synchronizeString = tmpSynchronizeString;
				explicitOutOfDate = false;
			}
		}

		public bool IsReady {
			get {
				return mediaFileOwner != null
					&& mediaFileOwner.MediaLibraryOwner != null
					&& mediaFileOwner.MediaLibraryOwner.IsReady
					&& File.Exists(mediaFileOwner.LocalPath);
			}
		}

		public bool IsOutOfDate {
			get {
				if (explicitOutOfDate) {
					return true;
				}
				// The stored string starts as null, so the first comparison always differs. Later,
				// a change in length, for example from 1000 to 1200 bytes, or in write time makes
				// the two strings differ.
				return GenerateSynchronizeString() != SynchronizeString;
			}
		}

		public string SynchronizeString {
			get { return synchronizeString; }
			set { synchronizeString = value; }
		}

		private string GenerateSynchronizeString() {
			FileInfo fiOriginal = new FileInfo(mediaFileOwner.LocalPath);
			if (!fiOriginal.Exists) {
				FileUtils.EnsureFileExists(fiOriginal.FullName);
				fiOriginal.Refresh();
			}
			return string.Format("{0}, {1}", fiOriginal.LastWriteTimeUtc, fiOriginal.Length);
		}

		protected virtual void AfterOutOfDate() {
		}

		public string FormatId {
			get { return formatId; }
			// Clears the cached format so the next Format read looks up the new id.
			set { formatId = value; format = null; }
		}

		public IMediaFormat Format {
			get {
				if (format == null) {
					format = mediaFileOwner.MediaLibraryOwner.Formats[formatId];
				}
				return format;
			}
		}

		[IgnoreStoring]
		public IMediaFile MediaFileOwner {
			get { return mediaFileOwner; }
			// A new owner forces an out-of-date result even if its file produces the same
			// synchronize string.
			set { mediaFileOwner = value; explicitOutOfDate = true; }
		}
	}
}
