/*
 * Rewrites image references in category, product and website content while rebuilding image
 * ownership. OnStarted loads the website from the patch's DataSource, makes it the active website
 * and opens an image catalogue on its files folder. Inside one catalogue transaction,
 * PerformOperation counts CMS items, resets every image owner and runs three conversion
 * operations. OnEnded clears the active website and disposes the catalogue and website. A
 * translator forwards progress from the sub-operations into this patch's own progress.
 */
using NLog;
using ZalmeLin.Framework.AttachedFiles;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.CommonUtils.Operations;
using ZalmeLin.ImageEditor;
using ZalmeLin.Framework.LongTimeOperations;
using ZalmeLin.PatchManagement.Patches.UniWebsite;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.TemplateManagement.Cms;
using System;

namespace ZalmeLin.PatchManagement.Patches.UniWebsite
{
    public class ConvertSrcToMediaFileId : AbstractPatch
    {
        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (ConvertSrcToMediaFileId));
 
        private ZalmeLin.WebsiteManagement.Website website = null;
        private IImageCatalogue imageCatalogue = null;
        private IProgressTranslator progressTranslator;
        private int cmsItemsCount;

        protected override void OnStarted(EventArgs e)
        {
            base.OnStarted(e);
            website = new Website();
            website.DataSource = this.DataSource;
            website.Load();
            WebsiteManager.Instance.SetActiveWebsite(website);
            imageCatalogue = new ImageCatalogue(website.Files.BaseFolder);
 
            // Three matches the three sub-operations started in ConvertSrcImagesToMediaFileId.
            progressTranslator = new SimpleProgressTranslator(3);
            progressTranslator.Progress += new OperationProgressEventHandler(progressTranslator_Progress);
        }

        protected override void PerformOperation()
        {
            try
            {
                imageCatalogue.BeginTransaction();
                // Counting must come before the conversion step, because cmsItemsCount is passed
                // to the CMS operation's constructor.
                GetDataAndCalculateContentBlockCounts();
                ResetImagesOwner();
                ConvertSrcImagesToMediaFileId();
                imageCatalogue.CommitTransaction();
            }
            catch
            {
                // Any failure rolls back the catalogue changes and rethrows, so website.Save is
                // reached only after a successful commit.
                imageCatalogue.RollbackTransaction();
                throw;
            }
            website.Save();
        }

        protected override void OnEnded(EventArgs e)
        {
            base.OnEnded(e);
            // The active website is cleared before the website is disposed.
            WebsiteManager.Instance.SetActiveWebsite(null);
            if (imageCatalogue != null)
            {
                imageCatalogue.Dispose();
                imageCatalogue = null;
            }
            if (website != null)
            {
                website.Dispose();
                website = null;
            }
        }

        private void GetDataAndCalculateContentBlockCounts()
        {
            CmsItemsCounter counter = new CmsItemsCounter();
            website.RootPage.Traverse(counter);
            cmsItemsCount = counter.Count;
        }

        private void ConvertSrcImagesToMediaFileId()
        {
            // Categories run first, then products, then CMS content. Each operation is announced
            // to the translator before Execute, so the translator can relate that operation's
            // progress to it.
            CategoryConvertOperation categoryOperation = new CategoryConvertOperation();
            progressTranslator.NotifyNewOperationStart(categoryOperation);
            categoryOperation.Execute();

            ProductConvertOperation productOperation = new ProductConvertOperation();
            progressTranslator.NotifyNewOperationStart(productOperation);
            productOperation.Execute();

            CmsConvertOperation cmsOperation = new CmsConvertOperation(website, cmsItemsCount);
            progressTranslator.NotifyNewOperationStart(cmsOperation);
            cmsOperation.Execute();
        }

        private void ResetImagesOwner()
        {
            // Blanks the owner of every image in the catalogue. This runs inside the transaction,
            // so a rollback covers it too.
            foreach (string imageId in imageCatalogue.ImageIds)
            {
                AttachedFileInformation fileInformation = imageCatalogue.RequireFileInformation(imageId);
                fileInformation.Owner = string.Empty;
            }
        }

        #region Event wrappers
        /// <summary>
        /// Relays the translator's message and progress through this patch's NotifyProgress.
        /// </summary>
        private void progressTranslator_Progress(object sender, OperationProgressEventArgs e)
        {
            this.NotifyProgress(e.Message, e.Progress);
        }
        #endregion
    }
}
