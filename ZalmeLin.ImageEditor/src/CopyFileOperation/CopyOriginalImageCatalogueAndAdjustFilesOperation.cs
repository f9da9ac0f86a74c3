/*
 * Exports each catalogue image's original with its hue shifted by a fixed amount, overwriting the
 * file the base operation created for that id.
 */
using System.IO;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.AttachedImages;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;

namespace ZalmeLin.ImageEditor.CopyFileOperation
{
  public class CopyOriginalImageCatalogueAndAdjustFilesOperation : BaseCopyImageCatalogueFilesOperation
  {
    private static readonly Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(CopyOriginalImageCatalogueAndAdjustFilesOperation));

    private int hueDifference;

    public CopyOriginalImageCatalogueAndAdjustFilesOperation(string websiteFolder, IImageCatalogue imageCatalogue, int hueDifference) : base(websiteFolder, imageCatalogue)
    {
      this.hueDifference = hueDifference;
    }

    protected override void CopyImage(string destFileName, SmartImage image)
    {
      // HueTransform shifts the original by hueDifference, and ModifyOriginalImage wraps the
      // result in a SmartImage that is disposed after saving.
      using (SmartImage adjustedImage = image.ModifyOriginalImage(ImageTransformUtils.HueTransform(image.OriginalImage, hueDifference)))
      {
        // Truncate empties the file the base class ensured exists, so any earlier content is
        // replaced, not appended to.
        using (Stream fileStream = new FileStream(destFileName, FileMode.Truncate))
        {
          adjustedImage.SaveOriginal(fileStream);
        }
      }
    }
  }
}
