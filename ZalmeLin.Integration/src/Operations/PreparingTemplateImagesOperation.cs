/*
 * Takes the template stored under "Template2" in the shared property bag and asks it for a
 * file-copy operation aimed at the output folder. It then runs that operation synchronously and
 * passes each of its progress reports on as this operation's own progress.
 */
using ZalmeLin.Framework.CommonUtils.Operations;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.Framework.SynchronizeService;
using ZalmeLin.TemplateManagement;

namespace ZalmeLin.Integration.Operations
{
	/// <summary>
	/// Writes the template's styles and images, in the site's colours, into the publish folder.
	/// </summary>
	public class PreparingTemplateImagesOperation : AbstractUploadOperation
	{
		public PreparingTemplateImagesOperation(IUploadOperationManager manager, string title, string message, double weight)
			: base(manager, title, message, weight)
		{
		}

		protected override void PerformOperation()
		{
			ITemplate template = (ITemplate)PropertyBag["Template2"];
			IFilesOperation operation = template.CreateCopyTemplateFilesOperation(OutputFolder);
			// The handler is attached before Execute, so reports raised during the copy reach the
			// upload manager.
			operation.Progress += new OperationProgressEventHandler(operation_Progress);
			operation.Execute();
		}

		private void operation_Progress(object sender, OperationProgressEventArgs e)
		{
			NotifyProgress(e.Message, e.Progress);
		}
	}
}
