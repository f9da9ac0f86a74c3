/*
 * Resolves the fixed locations of one website's files, all beneath the base folder given to the
 * constructor: the website XML, the product catalogue, the temp, publish and preview folders, and
 * the upload XML and zip inside the temp folder. The folder and upload paths are computed once in
 * the constructor and stored, while XmlFileName and ProductCataglogueFile are recombined with
 * BaseFolder on every read. CollectDataFiles extends the base class's list with the website XML,
 * the catalogue and the media library's own data files, so one call gathers everything a template
 * needs.
 */
using System.IO;

namespace ZalmeLin.Framework.CommonUtils.Files 
{
	/// <summary>
	/// Manages all the files that is required required for a Website
	/// </summary>
	public class WebsiteFiles : AbstractFiles
	{
        /// <summary>
        /// Public so other code can refer to the same name; XmlFileName joins it to BaseFolder.
        /// </summary>
        public static readonly string WebsiteXmlFileName = "Website.xml";
        private static readonly string ProductCatalogueFilePath = "ProductCatalogue.mdb";
        private static readonly string TempFolderName = "Temp";
        private static readonly string PublishFolderName = "Publish";
        private static readonly string PreviewFolderName = "Preview";

        private string tempFolder = null;
        private string publishFolder = null;
        private string previewFolder = null;
        private string tempSiteUploadXmlFile = null;
        private string tempSiteUploadZipFile = null;

        private AttachedImagesFiles attachedImageFiles = null;
	    private MediaLibraryFiles mediaLibraryFiles = null;
	    
        /// <summary>
        /// BaseFolder is set by the base constructor before this body runs, so every path below can
        /// be derived from it.
        /// </summary>
        public WebsiteFiles(string baseFolder) : base(baseFolder)
		{
            mediaLibraryFiles = new MediaLibraryFiles(this.BaseFolder);
            
            tempFolder = FileUtils.CombineFolderPath(BaseFolder, TempFolderName);
		    publishFolder = ZalmeLin.Framework.CommonUtils.Files.FileUtils.CombineFolderPath(BaseFolder, PublishFolderName);
		    previewFolder = FileUtils.CombineFolderPath(BaseFolder, PreviewFolderName);
		    
		    // The upload files live inside the temp folder, so tempFolder must be assigned before
		    // these two lines.
		    tempSiteUploadXmlFile = System.IO.Path.Combine(tempFolder, "site_data.xml");
		    tempSiteUploadZipFile = System.IO.Path.Combine(tempFolder, "site_data.zip");
		}

		/// <summary>
		/// Uses LocationUtils.UnpackedWebsiteFiles.WebsiteFolder as the base folder.
		/// </summary>
		public WebsiteFiles() : this(LocationUtils.UnpackedWebsiteFiles.WebsiteFolder) {}

        public string XmlFileName
        {
            get { return Path.Combine(BaseFolder, WebsiteXmlFileName); }
        }

        
        public AttachedImagesFiles AttachedImageFiles
	    {
	        get { return attachedImageFiles; }
	    }

	    public MediaLibraryFiles MediaLibraryFiles
	    {
	        get { return mediaLibraryFiles; }
	    }

        /// <summary>
        /// Collects all the data required for a Website template. The data is a 
        /// collection of XML files which stores all the data related to a template 
        /// and all the resource items required to preview a template.
        /// </summary>
        /// <param name="files">Files collection to generate the return sequence</param>
        protected override void CollectDataFiles(FilesCollection files)
	    {
	        // The base class adds its files first, and the entries below follow in call order.
	        base.CollectDataFiles(files);
            files.Add(XmlFileName);
            files.Add(ProductCataglogueFile);

            // Appends the media library's DataFiles as a group through AddFiles.
            files.AddFiles(MediaLibraryFiles.DataFiles);
	    }

        public string ProductCataglogueFile
        {
            get { return System.IO.Path.Combine(BaseFolder, ProductCatalogueFilePath); }
        }
        
        /// <summary>
        /// Location for the temporary files of a website.
        /// </summary>
        public string TempFolder
        {
            get { return tempFolder; }
        }

        /// <summary>
        /// Location to copy the files to publish a website.
        /// </summary>
        public string PublishFolder
        {
            get { return publishFolder; }
        }

        /// <summary>
        /// Location to copy the files to preview a website.
        /// </summary>
        public string PreviewFolder
        {
            get { return previewFolder; }
        }

        /// <summary>
        /// Location where all the XML files required to create a website at the
        /// ZalmeLin web application.
        /// </summary>
        public string TempSiteUploadXmlFile
        {
            get { return tempSiteUploadXmlFile; }
        }


        /// <summary>
        /// Location where all the files that are required to create a new website with 
        /// ZalmeLin web application
        /// </summary>
        public string TempSiteUploadZipFile
        {
            get { return tempSiteUploadZipFile; }
        }
    }
}
