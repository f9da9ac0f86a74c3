/*
 * Base task for website file operations, driven from OnStarted. First it can ask for a path
 * through the dialog the subclass builds in CreateFileDialog, set up by InitFileDialog. Then it
 * runs the subclass's PerformFileOperation under a wait cursor and records the file as the last
 * website file. Cancelling the dialog or a false result calls Cancel; success calls Finish.
 * Subclasses must override both virtual methods, because the base versions throw.
 */
namespace ZalmeLin.LogicManagement
{
	using System.Windows.Forms;
	using ZalmeLin.Framework;
	using ZalmeLin.Framework.CommonUtils.Files;
	using System.IO;
	using ZalmeLin.WebsiteManagement;
	using ZalmeLin.Framework.CommonUtils;
	using NLog;
	using ZalmeLin.Framework.EditFlow;
	using ZalmeLin.Framework.Gui;
	using System;
	using System.ComponentModel;

	public class WebsiteFilesOperationTask : Task
	{
		private System.ComponentModel.Container components = null;
		private string fileName = string.Empty;
		private bool showFileDialog = true;

		public WebsiteFilesOperationTask(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		protected void InitFileDialog(FileDialog dlg)
		{
			// Prefills the dialog with the current FileName, so a preset or earlier name shows up;
			// otherwise the box starts empty.
			dlg.FileName = StringUtils.IsEmpty(fileName) ? string.Empty : fileName;
			dlg.InitialDirectory = LocationUtils.MyWebsitesFolder;
			dlg.DefaultExt = "uws";
			dlg.Title = this.TaskTitle;
			dlg.AddExtension = true;
			// The filter has two entries; FilterIndex is 1-based, so 1 selects the .uws entry, and
			// AddExtension with DefaultExt appends .uws when the user types no extension.
			dlg.Filter = "Website files (*.uws)|*.uws;|All files (*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
		}

		public WebsiteFilesOperationTask()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void OnStarted(EventArgs e)
		{
			base.OnStarted(e);
			// With the dialog off, FileName must already be set; it is used as given, without the
			// full-path step below.
			if (ShowFileDialog)
			{
				using (FileDialog dlg = CreateFileDialog())
				{
					InitFileDialog(dlg);
					// Any result other than OK, such as Cancel or closing the dialog, cancels the
					// task before any file work.
					if (dlg.ShowDialog(BaseForm.DefaultDailogOwner) != DialogResult.OK)
					{
						Cancel();
						return;
					}
					// Stores an absolute path, so a relative name is resolved against the current
					// directory.
					fileName = Path.GetFullPath(dlg.FileName);
				}
			}
			using (new WaitCursor())
			{
				try
				{
					// The last file name is recorded only on success; an exception skips both
					// Cancel and Finish and leaves OnStarted after the finally block.
					if (!PerformFileOperation())
					{
						Cancel();
						return;
					}
					RegUtils.LastWebsiteFileName = fileName;
				}
				finally
				{
					// Forces a collection after every attempt, successful or not.
					GC.Collect();
				}
			}

			Finish();
		}

		/// <summary>
		/// Must be overridden whenever ShowFileDialog is true; the base throws
		/// NotImplementedException.
		/// </summary>
		protected virtual FileDialog CreateFileDialog()
		{
			throw new NotImplementedException("Method not implemented in \"" + GetType() + "\" ");
		}

		/// <summary>
		/// Must return true on success; false makes OnStarted cancel the task.
		/// </summary>
		protected virtual bool PerformFileOperation()
		{
			throw new NotImplementedException("Method not implemented in \"" + GetType() + "\" ");
		}

		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		public bool ShowFileDialog
		{
			get
			{
				return showFileDialog;
			}
			set
			{
				showFileDialog = value;
			}
		}
	}
}
