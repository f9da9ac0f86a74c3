/*
 * Pairs a preview image with its file path. The path is normalised to its long form in lower case,
 * so different spellings of the same file compare equal as keys. The thumbnail owns the image and
 * disposes it on Dispose or finalisation, after which Image returns null.
 */
using System;
using System.Drawing;
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	/// <summary>
	/// Display name a thumnail.
	/// </summary>
	public class ShellThumbnail : IDisposable
	{
		private string path;
		private Image image;

		//======================================================================
		public static string NormalizePath(string path)
		{
			// Storing and lookup both go through this method, so keys match without regard to case
			// or short-name form.
			return FileUtils.GetLongPath(path).ToLower();
		}

		//======================================================================
		public ShellThumbnail(string path, Image image)
		{
			this.path = NormalizePath(path);
			this.image = image;
		}

		//======================================================================
		~ShellThumbnail()
		{
			this.Dispose();
		}

		//======================================================================
		#region IDisposable Members
		//======================================================================
		public void Dispose()
		{
			if (image != null)
			{
				image.Dispose();
				image = null;
			}
			GC.SuppressFinalize(this);
		}
		//======================================================================
		#endregion

		//======================================================================
		public string Path
		{
			get { return path; }
		}

		//======================================================================
		public Image Image
		{
			get { return image; }
		}
	}
}
