/*
 * Stores media formats keyed by Id and resolves a file extension to its format, falling back to
 * the entry registered under UnknownFormatId.
 */
using System;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Formats {
	/// <summary>
	/// Summary description for MediaFormatCollection.
	/// </summary>
	public class MediaFormatCollection : AbstractDictionaryEntityObject, IMediaFormatCollection {
		
		public static readonly string UnknownFormatId = "mfd_unknown";

		private IMediaLibrary mediaLibraryOwner;

		public MediaFormatCollection(IMediaLibrary mediaLibraryOwner):base(typeof(MediaFormat), false) {
			this.mediaLibraryOwner = mediaLibraryOwner;
		}

		/// <summary>
		/// Returns the first format in enumeration order whose extensions contain the argument.
		/// </summary>
		public IMediaFormat FindByExtension(string extension) {
			foreach(MediaFormat mediaFormat in this) {
				if(mediaFormat.Extensions.Contains(extension)) {
					return mediaFormat;
				}
			}
			return this[UnknownFormatId];
		}

		public IMediaFormat this[string formatId] {
			get {
				return (IMediaFormat)RequireItemByKey(formatId);
			}
		}

		protected override object GetItemKey(object item) {
			return ((IMediaFormat)item).Id;
		}

		/// <summary>
		/// The cast means only MediaFormat instances can be registered.
		/// </summary>
		protected override void RegistryItem(object item) {
			base.RegistryItem (item);
			((MediaFormat)item).MediaLibraryOwner = mediaLibraryOwner;
		}

		/// <summary>
		/// Clears the owner so a removed format no longer refers to this library.
		/// </summary>
		protected override void UnregistryItem(object item) {
			base.UnregistryItem (item);
			((MediaFormat)item).MediaLibraryOwner = null;
		}

		public void Add(IMediaFormat format) {
			InternalAdd(format);
		}
	}
}
