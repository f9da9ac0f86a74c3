/*
 * Converts HTML text by parsing it into an XHTML document and running it through one XSLT
 * stylesheet loaded from an attached file. A SrcToMediaFileIdConverter is handed to the stylesheet
 * as an extension object under the urn:htmlOwner namespace. Subclasses call ConvertText from their
 * PerformOperation, and all instances share the compiled stylesheet.
 */
using System.Xml;
using System.Xml.Xsl;
using ZalmeLin.Framework.AttachedFiles;
using ZalmeLin.Framework.CommonUtils.Operations;
using ZalmeLin.Framework.CommonUtils.Xslt;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.PatchManagement.Patches.UniWebsite
{
    public abstract class AbstractConvertOperation : AbstractOperation
    {
        /// <summary>
        /// Cached compiled stylesheet, null until the SrcToMediaIdTransform getter first runs.
        /// </summary>
        private static XslTransform srcToMediaIdTransform = null;

        private SrcToMediaFileIdConverter srcToMediaFileIdConverter = new SrcToMediaFileIdConverter();

        public string ConvertText(string html)
        {
            XmlDocument xhtml = XmlUtils.CreateXHtml(html);
            XslTransform transform = SrcToMediaIdTransform;
            return XsltTransformHelper.Transform(xhtml, transform, new XsltTransformExtensionObject("urn:htmlOwner", srcToMediaFileIdConverter));
        }

        /// <summary>
        /// On first use, loads the stylesheet into an XmlDocument, compiles it and stores it in the
        /// static field, so later calls from any instance skip the file read.
        /// </summary>
        private static XslTransform SrcToMediaIdTransform
        {
            get
            {
                if (srcToMediaIdTransform == null)
                {
                    XmlDocument transform = new XmlDocument();
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(FileUtils.RequireAttachedFile(typeof(AbstractConvertOperation), "ZalmeLin.PatchManagement.Patches.UniWebsite.ConvertSrcToMediaFileId.xslt")))
                    {
                        transform.Load(reader);
                    }
                    srcToMediaIdTransform = new XslTransform();
                    srcToMediaIdTransform.Load(transform, null, null);
                }
                return srcToMediaIdTransform;
            }
        }

        /// <summary>
        /// Sets each image the owner lists as used to belong to the owner's
        /// AttachedResourcesOwnerId, requiring file information for every id.
        /// </summary>
        protected void UpdateImagesOwner(ZalmeLin.ImageEditor.IAttachedImagesOwner owner)
        {
            foreach (string imageId in owner.UsedImagesIds)
            {
                AttachedFileInformation fileInformation = owner.ImageCatalogue.RequireFileInformation(imageId);
                fileInformation.Owner = owner.AttachedResourcesOwnerId;
            }
        }
    }
}
