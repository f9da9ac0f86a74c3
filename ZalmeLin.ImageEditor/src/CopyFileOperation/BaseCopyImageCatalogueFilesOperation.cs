/*
 * Copies every image in a catalogue into a destination folder and reports progress per file. The
 * total comes from the catalogue when the operation starts. PerformOperation then walks the
 * catalogue's ids, creates a file named after each id, loads the image, and hands both to
 * CopyImage. This base writes nothing itself: subclasses decide what goes into each file.
 */
using System;
using System.Collections;
using System.IO;
using NLog;
using ZalmeLin.Framework;
using ZalmeLin.Framework.AttachedImages;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Zip;

namespace ZalmeLin.ImageEditor.CopyFileOperation
{
  public class BaseCopyImageCatalogueFilesOperation : AbstractFilesOperation
  {
    private static readonly Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(BaseCopyImageCatalogueFilesOperation));

    private string destinationFolder;

    private IImageCatalogue imageCatalogue;

    private int totalFilesCount;

    public BaseCopyImageCatalogueFilesOperation(string destinationFolder, IImageCatalogue imageCatalogue)
    {
      this.destinationFolder = destinationFolder;
      this.imageCatalogue = imageCatalogue;
    }

    protected override void OnStarted(EventArgs e)
    {
      base.OnStarted(e);
      // The total is fixed here from GetImagesIds, while PerformOperation iterates ImageIds.
      totalFilesCount = imageCatalogue.GetImagesIds().Count;
    }

    public override int TotalFilesCount
    {
      get { return totalFilesCount; }
    }

    protected override void PerformOperation()
    {
      IEnumerator enumerator = imageCatalogue.ImageIds.GetEnumerator();
      FileUtils.EnsureFolderExists(destinationFolder);
      int i = 1;
      while (enumerator.MoveNext())
      {
        string fileName = Path.Combine(destinationFolder, enumerator.Current.ToString());
        // The file is created before CopyImage runs, so an override can open it with
        // FileMode.Truncate, which needs an existing file.
        FileUtils.EnsureFileExists(fileName);
        // Each loaded image is disposed right after its copy, so only one image is held at a time.
        using (SmartImage image = imageCatalogue.GetImage(enumerator.Current.ToString()))
        {
          CopyImage(fileName, image);
        }
        // Progress is 1-based, so the last file reports i equal to the total when both id sources
        // agree.
        NotifyProgress(enumerator.Current.ToString(), i, TotalFilesCount);
        i++;
      }
    }

    protected virtual void CopyImage(string destFileName, SmartImage image)
    {
    }
  }
}
