/*
 * Manages a catalogue of images attached to documents. An AttachedImagesStore loads from a data
 * source built on a base folder. Adding, editing, copying and removing images save the store at
 * once, except inside a transaction: there, saves wait for commit or rollback, and Dispose rolls
 * back a transaction left open. Static methods create a new catalogue from a template. Copy
 * methods export images through file operations, and the media folder can be relocated or located
 * again when it is missing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.AttachedFiles;
using ZalmeLin.Framework.AttachedImages;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Operations;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.Framework.DataSource;
using static ZalmeLin.Framework.FeatureSet;
using ZalmeLin.Framework.LongTimeOperations;
using ZalmeLin.ImageEditor.CopyFileOperation;
using CopyOriginalImageCatalogueAndAdjustFilesOperation=ZalmeLin.ImageEditor.CopyFileOperation.CopyOriginalImageCatalogueAndAdjustFilesOperation;

namespace ZalmeLin.ImageEditor
{
  public class ImageCatalogue : IImageCatalogue, IDisposable
  {
    /// <summary>
    /// All catalogue data and image files go through this one store instance.
    /// </summary>
    IAttachedImagesStore store = new AttachedImagesStore();

    /// <summary>
    /// Ensures baseFolder exists, then calls CopyDirectory with it and the blank template folder,
    /// so a new catalogue starts from that template.
    /// </summary>
    public static void CreateNew(string baseFolder)
    {
      FileUtils.EnsureFolderExists(baseFolder);
      FileUtils.CopyDirectory(baseFolder, LocationUtils.BlankImageFolder);
    }

    public static void CreateNewWithSeparateImages(string baseFolder, string websiteName)
    {
      // For example, websiteName "Shop" gives a media folder named "Shop_media" inside
      // MyWebsitesFolder.
      string mediaFolder = Path.Combine(LocationUtils.MyWebsitesFolder, websiteName) + "_media";

      FileUtils.EnsureFolderExists(baseFolder);
      // The blank catalogue XML is rewritten to point at the media folder and saved into
      // baseFolder under the template's file name.
      FileUtils.WriteTextFile(baseFolder + "/" + Path.GetFileName(LocationUtils.BlankImagesXml), ModifyBlankImagesXml(LocationUtils.BlankImagesXml, mediaFolder));
      FileUtils.EnsureFolderExists(mediaFolder);
      FileUtils.CopyDirectory(mediaFolder, LocationUtils.BlankImagesFolder);
    }

    private static string ModifyBlankImagesXml(string fileName, string mediaFolder)
    {
      // Every closing "</i-entity>" is replaced, which adds the FilesFolder path and Folder
      // storage mode just before each element ends.
      string newIEntityEnd = "<FilesFolder>" + mediaFolder + "</FilesFolder><StorageMode><FilesStorageMode>Folder</FilesStorageMode></StorageMode></i-entity>";
      string result = FileUtils.ReadTextFile(fileName);
      result = result.Replace("</i-entity>", newIEntityEnd);
      return result;
    }

    public ImageCatalogue(string baseFolder)
    {
      // The store reads from a data source the feature factory creates by name for baseFolder, and
      // it loads at construction.
      store.DataSource = Features.DataSourceFactory.CreateDataSource("UnpackedMediaLibraryDataSource", baseFolder);
      store.Load();
    }

    #region Implementation of IImageCatalogue

    public void BeginTransaction()
    {
      store.BeginTransaction();
    }

    public bool InTransaction
    {
      get { return store.InTransaction; }
    }

    public int Count
    {
      get
      {
        return store.Count;
      }
    }

    /// <summary>
    /// Saving runs after the store commits, once InTransaction is no longer true, so the save is
    /// not skipped.
    /// </summary>
    public void CommitTransaction()
    {
      store.CommitTransaction();
      SaveImageCatalogue();
    }

    /// <summary>
    /// The catalogue is saved after rollback as well, the same way as after a commit.
    /// </summary>
    public void RollbackTransaction()
    {
      store.RollbackTransaction();
      SaveImageCatalogue();
    }

    /// <summary>
    /// The store's copy is given the new owner's id before saving, so the copy belongs to copyOwner
    /// rather than to the source image's owner.
    /// </summary>
    public string CreateCopy(IAttachedImagesOwner copyOwner, string id)
    {
      AttachedFileInformation imageInfo = store.CreateCopy(id);
      imageInfo.Owner = copyOwner.AttachedResourcesOwnerId;
      SaveImageCatalogue();
      return imageInfo.Id;
    }

    /// <summary>
    /// Inside a transaction, saving waits for CommitTransaction or RollbackTransaction, which save
    /// after ending it.
    /// </summary>
    public void SaveImageCatalogue()
    {
      if (InTransaction)
        return;
      store.Save();
    }

    public SmartImage GetImage(string id)
    {
      return store.GetImage(id);
    }

    public bool Exists(string id)
    {
      return store.Exists(id);
    }

    public bool ExistsInfo(string id)
    {
      return store.ExistsInfo(id);
    }

    public string AddImage(IAttachedImagesOwner attachedImagesOwner, SmartImage image, string baseFileName)
    {
      // A null owner stores the image with an empty owner id.
      AttachedFileInformation fi = store.Add(image, baseFileName, attachedImagesOwner != null ? attachedImagesOwner.AttachedResourcesOwnerId : string.Empty);
      SaveImageCatalogue();
      return fi.Id;
    }

    /// <summary>
    /// Runs the editor model's AddImage for the requested type. It returns null if no current image
    /// results, otherwise the id of the stored image.
    /// </summary>
    public string AddImage(IAttachedImagesOwner attachedImagesOwner, SmartImageType type)
    {
      using (ImageEditorView form = new ImageEditorView())
      {
        form.Model.ImageCatalogue = this;
        form.Model.AddImage(type);
        if (form.Model.CurrentImage != null)
        {
          return AddImage(attachedImagesOwner, form.Model.SmartImage, form.Model.AddedImageSourceFileName);
        }
      }
      return null;
    }

    public void EditImage(string id, SmartImage image)
    {
      store.UpdateImage(id, image);
      SaveImageCatalogue();
    }

    /// <summary>
    /// Only an OK result from the dialog writes the edited image back and saves. Any other result
    /// leaves the store unchanged and returns false.
    /// </summary>
    public bool EditImage(string id)
    {
      using (ImageEditorView form = new ImageEditorView())
      {
        form.Model.SmartImage = store.GetImage(id);
        bool done = form.ShowDialogUnderTopFrame() == DialogResult.OK;
        if (done)
        {
          store.UpdateImage(id, form.Model.SmartImage);
          SaveImageCatalogue();
        }
        return done;
      }
    }

    public void RemoveImage(string id)
    {
      store.Remove(id);
      SaveImageCatalogue();
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Disposal only rolls back an open transaction. Without one it does nothing.
    /// </summary>
    public void Dispose()
    {
      if (InTransaction)
      {
        RollbackTransaction();
      }
    }

    #endregion

    #region IAttachedImagesStore Members

    public IEnumerable ImageIds
    {
      get
      {
        // The store itself is returned as the enumerable of ids.
        return store;
      }
    }

    public AttachedFileInformation RequireFileInformation(string id)
    {
      return store.RequireFileInformation(id);
    }

    #endregion

    #region ISmartImagesStore Members

    /// <summary>
    /// Runs the hue-adjusted copy at once. The method below returns the same operation for the
    /// caller to execute.
    /// </summary>
    public void CopyOriginalImagesToFolderAndAdjust(string outputPath, int hueDifference)
    {
      new CopyOriginalImageCatalogueAndAdjustFilesOperation(outputPath, this, hueDifference).Execute();
    }

    public IFilesOperation CopyOriginalImageCatalogueToFolderAndAdjust(string outputPath, int hueDifference)
    {
      return new CopyOriginalImageCatalogueAndAdjustFilesOperation(outputPath, this, hueDifference);
    }

    /// <summary>
    /// Runs the current-image copy at once. CopyImageCatalogueToFolder returns that operation
    /// unexecuted.
    /// </summary>
    public void CopyCurrentImagesToFolder(string outputPath)
    {
      new CopyCurrentImageCatalogueFilesOperation(outputPath, this).Execute();
    }

    public IFilesOperation CopyImageCatalogueToFolder(string outputPath)
    {
      return new CopyCurrentImageCatalogueFilesOperation(outputPath, this);
    }

    public Size GetImageSize(string id)
    {
      return GetImageInformation(id).Size;
    }

    public ICollection GetImagesIds()
    {
      return store.GetFilesIds();
    }

    #endregion

    #region IImageCatalogue Members

    public string AddImage(IAttachedImagesOwner attachedImagesOwner)
    {
      return AddImage(attachedImagesOwner, SmartImageType.Undefined);
    }

    public void ApplyImageConstraints()
    {
      // Calls store.Save directly, not SaveImageCatalogue, so it saves even inside a transaction.
      store.ApplyImagesConstraints();
      store.Save();
    }

    public void RemoveAllOwnerImages(IAttachedImagesOwner owner)
    {
      IList imagesIdsForOwner = store.GetFilesIdsForOwner(owner.AttachedResourcesOwnerId);
      // Each RemoveImage saves on its own unless a transaction is open.
      foreach (string imageId in imagesIdsForOwner)
      {
        RemoveImage(imageId);
      }
    }

    public void RemoveUnusedImages(IAttachedImagesOwner imagesOwner)
    {
      // Example: an owner with images a, b and c that uses a and c has only b removed.
      IList imagesIdsForOwner = store.GetFilesIdsForOwner(imagesOwner.AttachedResourcesOwnerId);
      IList referencedImageIds = imagesOwner.UsedImagesIds;
      foreach (object referencedImageId in referencedImageIds)
      {
        imagesIdsForOwner.Remove(referencedImageId);
      }
      foreach (string imageId in imagesIdsForOwner)
      {
        RemoveImage(imageId);
      }
    }

    public string BaseImagesFolder
    {
      // The path is returned with a trailing slash added by AddLastSlash.
      get { return FileUtils.AddLastSlash(store.FilesFolder); }
    }

    public void ExportImagesFolder(string destinationPath)
    {
      MoveImagesStore(destinationPath, true);
    }

    private void MoveImagesStore(string destinationPath, bool export)
    {
      // The move runs in an operation scope that is created or joined, under a localized
      // description.
      using (OperationScope scope = OperationScope.CreateOrJoin(ResourceMgr.GetRS(GetType(), "#moving_media_files")))
      {
        scope.Execute(new MoveImageStoreOperation(BaseImagesFolder, destinationPath, store));
      }
      // The store records the new folder and storage mode only after the move scope ends. Export
      // selects Folder mode, and false selects Embeded.
      store.ExpliciteFilesFolder = destinationPath;
      store.StorageMode = export ? FilesStorageMode.Folder : FilesStorageMode.Embeded;
      store.Save();
    }

    public bool IsEmbededImages
    {
      // True only when the store's mode is Embeded.
      get { return store.StorageMode == FilesStorageMode.Embeded; }
    }

    #endregion

    private SmartImageInformation GetImageInformation(string imageId)
    {
      // Size and other details come from the store, which creates the information if it is not
      // there yet.
      return store.GetOrCreateSmartImageInformation(imageId);
    }

    public void EnsureBaseImagesFolderExists()
    {
      // When the folder is missing, the user may pick another one. A picked folder that exists is
      // assigned to the store and returned at once without saving.
      if (!Directory.Exists(BaseImagesFolder))
      {
        if (DialogResult.Yes == DialogUtils.ShowYesNoDialog(ResourceMgr.GetRS(GetType(), "#cannot_find_media_folder")))
        {
          using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
          {
            if (DialogResult.OK == folderDialog.ShowDialog(BaseForm.DefaultDailogOwner))
            {
              store.ExpliciteFilesFolder = folderDialog.SelectedPath;
              if (Directory.Exists(store.ExpliciteFilesFolder))
                return;
            }
          }
        }
        // If the user declines or the chosen path is missing, the user is informed and
        // BaseImagesFolder is created as an empty folder.
        DialogUtils.ShowInformation(ResourceMgr.GetRS(GetType(), "#media_not_found"));
        Directory.CreateDirectory(BaseImagesFolder);
      }
    }
  }
}
