/*
 * Writes each catalogue image's current edited state over its destination file, supplying the
 * per-image step that the base copy operation calls.
 */
using System.IO;
using NLog;
using ZalmeLin.Framework.AttachedImages;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ImageEditor.CopyFileOperation
{
	public class CopyCurrentImageCatalogueFilesOperation : BaseCopyImageCatalogueFilesOperation
	{
		private static readonly Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(CopyCurrentImageCatalogueFilesOperation));

		public CopyCurrentImageCatalogueFilesOperation(string websiteFolder, IImageCatalogue imageCatalogue)
			: base(websiteFolder, imageCatalogue)
		{
		}

		protected override void CopyImage(string destFileName, SmartImage image)
		{
			// Truncate empties an existing file before writing; if the destination does not exist,
			// opening throws rather than creating it.
			using (Stream outputStream = new FileStream(destFileName, FileMode.Truncate))
			{
				image.SaveCurrent(outputStream);
			}
		}
	}
}
