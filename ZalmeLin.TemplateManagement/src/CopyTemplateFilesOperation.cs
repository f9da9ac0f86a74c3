/*
 * Writes a template's files into a website folder. The CSS generated by the template's style
 * scheme goes to styles/styles.css; then the img folder is cleared and filled with the template's
 * original catalogue images, adjusted for the colour schema's current scheme. Progress is reported
 * once for the stylesheet, then forwarded from the image copy operation, which matches the count
 * given by TotalFilesCount.
 */
using System;
using System.IO;

using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.ImageEditor;

using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement.TemplateScheme;
using ZalmeLin.Framework.CommonUtils.Operations;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using NLog;

namespace ZalmeLin.TemplateManagement 
{
	public class CopyTemplateFilesOperation : AbstractFilesOperation
	{
		private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(CopyTemplateFilesOperation));

        /// <summary> Pathname of the relative folder. </summary>
        public static readonly string TemplateImagesFolder = "img";

        /// <summary> Pathname of the relative folder. </summary>
        public static readonly string TemplateStylesFolder = "styles";

        /// <summary> The name of the file containing the styles. </summary>
        public static readonly string StylesFileName = "styles.css";

		/// <summary> The website folder. </summary>
		private string websiteFolder;

		/// <summary> The image catalogue. </summary>
		private IImageCatalogue imageCatalogue;

		/// <summary> The style scheme. </summary>
		private IScheme styleScheme;

		/// <summary> The colour schema. </summary>
		private ColourSchema colourSchema;

		/// <summary>
		/// The image catalogue, style scheme and colour schema are read from the template here, so
		/// a later replacement of those template properties is not seen by this operation.
		/// </summary>
		public CopyTemplateFilesOperation(string websiteFolder, Template2 template)
		{
			this.websiteFolder = websiteFolder;
			this.imageCatalogue = template.ImageCatalogue;
			this.styleScheme = template.StyleScheme;
			this.colourSchema = template.ColourSchema;
		}

		public override int TotalFilesCount 
		{
			get 
			{
				// This is one for styles.css plus one per image id. For example, a catalogue with
				// 12 images gives 13.
				return 1 + imageCatalogue.GetImagesIds().Count;
			}
		}

		protected override void PerformOperation()
		{
			var templateImageFolder = Path.Combine(websiteFolder, TemplateImagesFolder);

			// Styles are written before images, and the stylesheet is reported as file number 1
			// before any image progress arrives.
			CopyTemplateStyles(Path.Combine(websiteFolder, TemplateStylesFolder), styleScheme.GenerateCss());			
			NotifyProgress(StylesFileName, 1);

			CopyTemplateImages(templateImageFolder);
		}

		private void CopyTemplateStyles(string path, string css)
		{
			var fileName = Path.Combine(path, StylesFileName);
			
			Logger.Debug("CopyTemplateStyles cssFileName {0}", fileName);


			// The StreamWriter below replaces any existing content of the file.
			FileUtils.EnsureFileExists(fileName);
			using (StreamWriter sw = new StreamWriter(fileName))
			{
				sw.Write(css);
			}
		}

		private void CopyTemplateImages(string path)
		{
			// The target folder is cleared before the adjusted copy is written into it.
			FileUtils.EnsureFolderIsClear(path);
			var copyImagesOperation = imageCatalogue.CopyOriginalImageCatalogueToFolderAndAdjust(path, colourSchema.GetRelativeAdjustment(colourSchema.CurrentSchemaName));

			// The handler is attached before Execute so that each progress event of the image copy
			// is forwarded to this operation's own listeners.
			copyImagesOperation.Progress += new OperationProgressEventHandler(copyOriginalImageCatalogueToFolderAndAdjust_Progress);
			copyImagesOperation.Execute();
		}

		private void copyOriginalImageCatalogueToFolderAndAdjust_Progress(object sender, OperationProgressEventArgs e)
		{
			this.NotifyProgress(e.Message, e.Progress);
		}
	}
}
